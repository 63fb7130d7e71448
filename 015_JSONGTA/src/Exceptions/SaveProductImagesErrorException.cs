/*
 * Carries the product data whose images failed to save together with a message. Message returns
 * that message as given, which may be null, instead of the base message.
 */
namespace JSON.GTA.Exceptions
{
    public class SaveProductImagesErrorException : NORSALIOException
    {
        private string message;

        public SaveProductImagesErrorException(object crossPlatformData, string message)
        {
            SaveProduct = crossPlatformData;
            this.message = message;
        }

        public override string Message
        {
            get
            {
                return message;
            }
        }

        public object SaveProduct { get; set; }
    }
}
