/*
 * Auto-login setting exception whose Message is always the AutoLoginSettingException resource text
 * and whose ShouldRecord always reads true.
 */
namespace JSON.GTA.Exceptions
{
    public class AutoLoginSettingException: NORSALIOException
    {

        public override string Message
        {
            get
            {
                return string.Format(ErrorMessage.AutoLoginSettingException);
            }
        }

        public AutoLoginSettingException():base()
        {
        }

        public override bool ShouldRecord
        {
            get
            {
                return true;
            }
        }
    }
}
