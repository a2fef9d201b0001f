/*
 * Operates FrmSetXml the way a user would, through reflection: it reads private fields, invokes
 * private click handlers, and answers the modal windows they open from a timer while collecting
 * message box text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace UpdateServerXml.Tests
{
    /// <summary>
    /// 像用户一样操作窗体：对话框第一次按确定、之后按取消，消息框记下内容后关闭
    /// </summary>
    static class Ui
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Field<T>(Form form, string name)
        {
            // Fields are always looked up on FrmSetXml, whatever form instance is passed.
            return (T)typeof(FrmSetXml).GetField(name, Private).GetValue(form);
        }

        public static string Text(Form form, string name)
        {
            return Field<Control>(form, name).Text;
        }

        /// <summary>
        /// 在定时器应答对话框的同时运行 action，返回期间弹出的消息框内容
        /// </summary>
        public static List<string> Answer(Form form, Action action)
        {
            List<string> messages = new List<string>();
            int dialogs = 0;
            Timer timer = new Timer();
            timer.Interval = 50;
            // A WinForms timer ticks on the UI thread, so it runs only while the modal windows
            // opened by action pump messages.
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f == form || !f.Visible)
                    {
                        continue;
                    }
                    // Forms with a private msgbox_text field count as message boxes, recorded then
                    // closed; any other window gets its AcceptButton pressed the first time in
                    // this call and its CancelButton after that.
                    FieldInfo text = f.GetType().GetField("msgbox_text", Private);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(f));
                        f.Close();
                    }
                    else
                    {
                        ((Button)(dialogs++ == 0 ? f.AcceptButton : f.CancelButton)).PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposed even when action throws, so no stray ticks reach later calls.
                timer.Dispose();
            }
            return messages;
        }

        /// <summary>
        /// 按下窗体的按钮（调用其处理程序）
        /// </summary>
        public static List<string> Click(Form form, string handler)
        {
            MethodInfo method = typeof(FrmSetXml).GetMethod(handler, Private);
            return Answer(form, delegate { method.Invoke(form, new object[] { form, EventArgs.Empty }); });
        }
    }
}
