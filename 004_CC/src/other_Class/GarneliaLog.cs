/* The program's trace log. */
using System.Diagnostics;

namespace CC.other_Class
{
    public static class GarneliaLog
    {
        public static void Write(string message)
        {
            Trace.WriteLine(message);
        }
    }
}
