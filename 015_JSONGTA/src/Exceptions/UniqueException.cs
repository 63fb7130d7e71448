/*
 * Signals a duplicate marker, with a fixed literal message.
 */
using System;

namespace JSON.GTA.Exceptions
{
    public class UniqueException:Exception
    {
        public UniqueException()
            : base("添加的标记重复，请仔细核对")
        {

        }
    }
}
