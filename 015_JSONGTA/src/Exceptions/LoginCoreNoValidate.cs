/*
 * Login check exception that keeps the expected and actual values and formats them as arguments 0
 * and 1 of the LoginCoreNoValidate resource whenever Message is read. ShouldRecord always reads
 * true.
 */
using System;

namespace JSON.GTA.Exceptions
{
    public class LoginCoreNoValidate : NORSALIOException
    {
        string Expected;
        string Reality;

        public LoginCoreNoValidate(string expected, string reality):base()
        {
            this.Expected = expected;

            this.Reality = reality;
        }

        public override bool ShouldRecord
        {
            get
            {
                return true;
            }
        }


        public override string Message
        {
            get
            {
                return String.Format(ErrorMessage.LoginCoreNoValidate,Expected,Reality);
            }
        }
    }
}
