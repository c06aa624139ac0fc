/*
 * Static shortcuts that open one of two alert forms modally: each overload builds an Alert or
 * alert_OkButton with the given title, or "提示" when only the message is passed, and ShowDialog
 * blocks the caller until the form closes.
 */
namespace Lorveto._6.BasicClass
{
    public class PubForm
    {
        public static void ShowAlertWindows(string Title, string Count)
        {
            Lorveto._6.公共窗体.Alert aa = new Lorveto._6.公共窗体.Alert(Title, Count);
            aa.ShowDialog();
        }
        public static void ShowAlertWindows(string Count)
        {
            Lorveto._6.公共窗体.Alert aa = new Lorveto._6.公共窗体.Alert("提示", Count);
            aa.ShowDialog();
        }
        public static void ShowAlertWindows_okButton(string Title, string Count)
        {
            Lorveto._6.公共窗体.alert_OkButton aa = new Lorveto._6.公共窗体.alert_OkButton(Title, Count);
            aa.ShowDialog();
        }
        public static void ShowAlertWindows_okButton(string Count)
        {
            Lorveto._6.公共窗体.alert_OkButton aa = new Lorveto._6.公共窗体.alert_OkButton("提示", Count);
            aa.ShowDialog();
        }
    }
}
