using System;
using LanlaNo.Log;

namespace LanlaNo.Error
{
    /// <summary>
    /// Reports an exception: it goes to the log when one is given, and to the user unless silent.
    /// </summary>
    public static class AlvaTorError
    {
        public static void asShowError(Exception ex, bool bSilent, AlvaTorLog log)
        {
            AlvaTorLog.w(log, ex.ToString(), true, true);
            if (!bSilent)
            {
                MsgBox.Show(ex.Message, ex.GetType().FullName, Env.AlvaTorEnv.AlvaTor, MsgBox.MsgButtons.OK, MsgBox.MsgIcons.Error);
            }
        }
    }
}
