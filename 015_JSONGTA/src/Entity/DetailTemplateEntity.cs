/*
 * Plain data holder for a detail template's name, unique id and emptiness flag, with each property
 * backed by a private field.
 */
using System;

namespace JSON.GTA.Entity
{
    public class DetailTemplateEntity
    {
        /// <summary>
        /// The setters assign these directly, so null or duplicate names and ids are accepted as
        /// given.
        /// </summary>
        private string _templateName;
        private string _guid;
        private bool _isEmpty;

        /// <summary>
        /// 模版名称
        /// </summary>
        public string TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; }
        }
       
        /// <summary>
        /// 模版唯一id
        /// </summary>
        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// 是否为空
        /// </summary>
        public bool IsEmpty
        {
            get { return _isEmpty; }
            set { _isEmpty = value; }
        }
    }
}
