/*
 * Exception fixed to the ErrorReportTemplateExceptionMessage resource text, with no inner
 * exception.
 */
namespace JSON.GTA.Exceptions
{
    public class ErrorReportTemplateException : NORSALIOException
    {
        public ErrorReportTemplateException()
            : base(ErrorMessage.ErrorReportTemplateExceptionMessage, null)
        {
        }
    }
}
