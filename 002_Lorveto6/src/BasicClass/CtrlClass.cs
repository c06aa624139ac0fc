/*
 * Input helpers for numeric text fields: a KeyPress handler that filters keystrokes, and a
 * converter that rewrites full-width digits as ASCII digits and strips spaces.
 */
using System;

namespace Lorveto._6.BasicClass
{
    class CtrlClass
    {
        /// <summary>
        /// 只允许输入数字的KeyPress事件。。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void KeyPress_ISnum(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // char.IsDigit also accepts other Unicode decimal digits, full-width ones included,
            // which QuanjiaoTobanjiao can later turn into ASCII.
            if (char.IsDigit(e.KeyChar))//数字
                return;
            if (e.KeyChar == (char)8 || e.KeyChar == '.')//退格键和小数点等待输入
                return;
            if (e.KeyChar == '(')//括号等待
                return;
            
            e.Handled = true;//其他值则不显示
        }
        /// <summary>
        /// 将全角数字和字母转化为半角
        /// </summary>
        /// <param name="quanjiao"></param>
        /// <returns></returns>
        public static string QuanjiaoTobanjiao(string quanjiao)
        {
            // Throws on null input; characters other than the listed digits pass through
            // unchanged.
            quanjiao = quanjiao.Replace("１", "1").Replace("２", "2").Replace("３", "3").Replace("４", "4").Replace("５","5").Replace("６","6")
                .Replace("７","7").Replace("８","8");
            quanjiao = quanjiao.Replace("９", "9").Replace("０", "0").Replace(" ", "");
            return quanjiao;
        }
    }
}
