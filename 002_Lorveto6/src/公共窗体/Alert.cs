/*
 * Message window with no button of its own: the constructor sets the caption and the body text,
 * and the window opens centred on the screen. It closes through the window's close box or from
 * code.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Lorveto._6.公共窗体
{
    public class Alert : Form
    {
        private Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            this.SuspendLayout();
            label1.Location = new Point(12, 12);
            label1.Name = "label1";
            label1.Size = new Size(360, 110);
            label1.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 134);
            this.Controls.Add(label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Alert";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private IContainer components = null;

        public Alert(string _Title, string _Text)
        {
            InitializeComponent();
            this.Text = _Title;
            label1.Text = _Text;
        }
    }
}
