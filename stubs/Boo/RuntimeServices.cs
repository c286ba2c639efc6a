// Stand-in for Boo's RuntimeServices (Boo.Lang.Runtime), which no registry serves.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static int UnboxInt32(object value)
        {
            return Convert.ToInt32(value);
        }
    }
}
