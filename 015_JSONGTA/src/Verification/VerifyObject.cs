/*
 * Base class that makes a model report validation errors through IDataErrorInfo, using the
 * DataAnnotations attributes on its properties and class plus an overridable Validate hook. T is
 * the deriving type itself, so the reflection work is done per concrete type: the constructor
 * fetches from an ObjectCache a compiled getter per validated property, the attribute arrays per
 * property and the class-level attributes, and builds and stores each on a miss. The indexer
 * checks one property for a binding, while Error runs every rule and joins the distinct messages.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime;
using System.Runtime.Caching;
using System.Security.Permissions;
using System.Threading;
using Newtonsoft.Json;

namespace JSON.GTA.Verification
{
    [Serializable]
    public class VerifyObject<T> : INotifyPropertyChanged, IDataErrorInfo
        where T : VerifyObject<T>
    {
        /// <summary>
        /// Maps each type to its cache id once; static fields exist per closed generic type, so
        /// each T has its own dictionary.
        /// </summary>
        static ConcurrentDictionary<Type, string> _typeIds = new ConcurrentDictionary<Type, string>();
        private static string _cacheKeyPrefix;
        /// <summary>
        /// Entries expire after five minutes without access and are then rebuilt by the next
        /// constructor.
        /// </summary>
        static CacheItemPolicy _cacheItemPolicy = new CacheItemPolicy { SlidingExpiration = TimeSpan.FromMinutes(5) };

        static string CacheKeyPrefix
        {
            get
            {
                if (_cacheKeyPrefix == null)
                {
                    _cacheKeyPrefix = "VerifyObject<T>::";
                }
                return _cacheKeyPrefix;
            }
        }
        static CacheItemPolicy CacheItemPolicy
        {
            get { return _cacheItemPolicy; }
            set { _cacheItemPolicy = value; }
        }
        static ObjectCache _prototypeCache;
        /// <summary>
        /// Falls back to MemoryCache.Default, which is shared with other users of the default
        /// cache; the type-based keys keep these entries apart.
        /// </summary>
        static ObjectCache PrototypeCache
        {
            get { return _prototypeCache ?? MemoryCache.Default; }
            set { _prototypeCache = value; }
        }
        static ObjectCache _validatorCache;
        static ObjectCache ValidatorCache
        {
            get { return _validatorCache ?? MemoryCache.Default; }
            set { _validatorCache = value; }
        }
        static ObjectCache _objValidatorCache;
        static ObjectCache ObjValidatorCache
        {
            get { return _objValidatorCache ?? MemoryCache.Default; }
            set { _objValidatorCache = value; }
        }
        /// <summary>
        /// These fields are not serialized and are set only by the verifying constructor, so an
        /// instance built with shouldVerify false, or restored by a formatter that skips
        /// constructors, has them null and reports no errors.
        /// </summary>
        [NonSerialized]
        private readonly Dictionary<string, Func<T, object>> propertyGetters;
        [NonSerialized]
        private readonly Dictionary<string, ValidationAttribute[]> validators;
        [NonSerialized]
        private readonly IList<ValidationAttribute> objValidators;
        [NonSerialized]
        private ValidationContext context;
        [NonSerialized]
        private Type _validateType;
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// For a type Foo the key is the fixed prefix, then Foo's GUID in braces, then Foo's
        /// assembly-qualified name; the validator and class-attribute lists append "1" and "2".
        /// </summary>
        static string GetCacheKey(Type type)
        {
            return CacheKeyPrefix + GetTypeId(type);
        }
        static string GetTypeId(Type type)
        {
            // Mono gives every class without a [Guid] the empty GUID, so the GUID alone would make all types share one cache entry.
            return _typeIds.GetOrAdd(type, _ => (type.GUID).ToString("B") + type.AssemblyQualifiedName);
        }
        private static Dictionary<string, Func<T, object>> GetPropertyGetters()
        {
            var type = typeof(T);
            var key = GetCacheKey(type);

            var dict = PrototypeCache.Get(key) as Dictionary<string, Func<T, object>>;
            if (dict == null)
            {
                // Only properties that carry at least one ValidationAttribute get a getter, so the
                // getter and validator dictionaries have the same keys.
                dict = type.GetProperties()
                    .Where(p => GetValidations(p).Length > 0)
                    .ToDictionary(p => p.Name, p => GetValueGetter(p));
                // Add does not replace an entry that another thread stored meanwhile, and this
                // call still returns its own dictionary.
                PrototypeCache.Add(key, dict, CacheItemPolicy);
            }
            return dict;
        }

        private static Dictionary<string, ValidationAttribute[]> GetValidators()
        {
            var type = typeof(T);
            var key = GetCacheKey(type) + "1";

            var dict = PrototypeCache.Get(key) as Dictionary<string, ValidationAttribute[]>;
            if (dict == null)
            {
                dict = type.GetProperties()
                    .Where(p => GetValidations(p).Length > 0)
                    .ToDictionary(p => p.Name, p => GetValidations(p));
                PrototypeCache.Add(key, dict, CacheItemPolicy);
            }
            return dict;
        }

        private static IList<ValidationAttribute> GetObjValidators()
        {
            var type = typeof(T);
            var key = GetCacheKey(type) + "2";

            var list = PrototypeCache.Get(key) as IList<ValidationAttribute>;
            if (list == null)
            {
                // GetCustomAttributes(true) includes attributes inherited from base classes.
                var tmplist = type.GetCustomAttributes(true)
                    .Where(p => p is ValidationAttribute);
                list = new List<ValidationAttribute>();
                foreach (var item in tmplist)
                {
                    list.Add(item as ValidationAttribute);
                }
                PrototypeCache.Add(key, list, CacheItemPolicy);
            }
            return list;
        }

        [JsonIgnore]
        private Type ValidateType
        {
            get { return _validateType; }
            set { _validateType = value; }
        }

        #region 构造函数
        public VerifyObject()
            : this(true)
        {
        }
        public VerifyObject(bool shouldVerify)
        {
            if (shouldVerify)
            {
                Verification.Culture = Thread.CurrentThread.CurrentCulture;
                // One ValidationContext, with this object as its instance and no services or
                // items, is reused for every check.
                context = new ValidationContext(this, null, null);
                ValidateType = typeof(T);
                propertyGetters = GetPropertyGetters();
                validators = GetValidators();
                objValidators = GetObjValidators();
            }
        }
        #endregion

        [JsonIgnore]
        public string Error
        {
            get
            {
                if (propertyGetters == null || validators == null)
                {
                    return string.Empty;
                }

                List<string> errors = new List<string>();
                var tmp = this as T;
                foreach (var item in validators)
                {
                    if (item.Value != null)
                        foreach (ValidationAttribute attribute in item.Value)
                        {
                            ValidationResult result = attribute.GetValidationResult(propertyGetters[item.Key].Invoke(tmp), context);
                            // GetValidationResult returns null on success and
                            // ValidationResult.Success is null, so any non-null result counts as a
                            // failure.
                            if (result != ValidationResult.Success)
                            {
                                errors.Add(GetErrorMessage(attribute, result));
                            }
                        }
                }

                foreach (ValidationAttribute attribute in objValidators)
                {
                    // Class-level attributes validate the whole object and receive this as the
                    // value.
                    ValidationResult result = attribute.GetValidationResult(this, context);
                    if (result != ValidationResult.Success)
                    {
                        errors.Add(GetErrorMessage(attribute, result));
                    }
                }

                IList<string> errorsTemp = Validate();
                if (errorsTemp != null)
                {
                    errors.AddRange(errorsTemp);
                }

                // Distinct drops repeats, so two Required properties sharing one message produce
                // that line once; with no errors the result is an empty string.
                return string.Join(Environment.NewLine, errors.Distinct());
            }
        }

        /// <summary>
        /// Flattens results depth-first, adding each message before the messages of a
        /// CompositeValidationResult's children.
        /// </summary>
        private void PrintResults(IEnumerable<ValidationResult> results, IList<string> errors)
        {
            foreach (var iter in results)
            {
                errors.Add(iter.ErrorMessage);
                if (iter is CompositeValidationResult)
                {
                    PrintResults(((CompositeValidationResult)iter).Results, errors);
                }
            }
        }

        /// <summary>
        /// Derived classes return extra messages here for rules that attributes cannot express;
        /// null adds nothing.
        /// </summary>
        public virtual IList<string> Validate()
        {
            return null;
        }

        public string this[string columnName]
        {
            get
            {

                // Names with no validation attributes, and objects built without verification, go
                // straight to the else branch.
                if (propertyGetters != null && propertyGetters.ContainsKey(columnName))
                {
                    try
                    {
                        object value = propertyGetters[columnName].Invoke(this as T);
                        List<string> errors = new List<string>();
                        foreach (var attribute in validators[columnName])
                        {
                            var result = attribute.GetValidationResult(value, context);
                            if (result != ValidationResult.Success)
                            {
                                errors.Add(GetErrorMessage(attribute, result));
                            }
                        }
                        return string.Join(Environment.NewLine, errors);
                    }
                    catch (Exception ex)
                    {
                        // A property getter or validator that throws becomes the error text for
                        // that column instead of escaping to the binding.
                        return ex.Message;
                    }
                }
                else
                {
                    // Querying any unvalidated column raises PropertyChanged for Error, so a
                    // listener re-reads the whole-object error text.
                    OnPropertyChanged("Error");
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Picks the first message available: the result's own, then the attribute's ErrorMessage,
        /// then a static resource property named by ErrorMessageResourceName, and finally
        /// Verification.UnknowException.
        /// </summary>
        private string GetErrorMessage(ValidationAttribute attr, ValidationResult result)
        {
            if (result != ValidationResult.Success && result != null && !string.IsNullOrEmpty(result.ErrorMessage))
            {
                return result.ErrorMessage;
            }

            if (!string.IsNullOrEmpty(attr.ErrorMessage))
            {
                return attr.ErrorMessage;
            }
            if ((attr.ErrorMessageResourceType != null) && !string.IsNullOrEmpty(attr.ErrorMessageResourceName))
            {
                var property = attr.ErrorMessageResourceType.GetProperty(attr.ErrorMessageResourceName, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
                if (property != null)
                {
                    // The resolved text is written back onto the attribute and the resource fields
                    // are cleared, so later calls take the ErrorMessage branch; the cached
                    // attribute arrays are shared by every instance of T, so this first resolved
                    // text is reused until the cache entry expires.
                    attr.ErrorMessage = property.GetValue(null, null).ToString();
                    attr.ErrorMessageResourceName = null;
                    attr.ErrorMessageResourceType = null;
                    return attr.ErrorMessage;
                }

            }
            return Verification.UnknowException;
        }

        static ValidationAttribute[] GetValidations(PropertyInfo property)
        {
            return property.GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>().ToArray();
        }

        static Func<T, object> GetValueGetter(PropertyInfo property)
        {
            // Compiles i => (object)i.Property once per property, so each validation reads the
            // value without reflection; TypeAs boxes value types.
            var instance = Expression.Parameter(typeof(T), "i");
            var cast = Expression.TypeAs(Expression.Property(instance, property), typeof(object));
            return (Func<T, object>)Expression.Lambda(cast, instance).Compile();
        }

        #region PropertyChangedEventHandler

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }



}
