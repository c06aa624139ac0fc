/*
 * Message window with one OK button: the constructor sets the caption and the body text. The
 * button is also the form's AcceptButton, so Enter closes the window, and the &O in its text makes
 * Alt+O press it too.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Lorveto._6.公共窗体
{
    public class alert_OkButton : Form
    {
        private Label label1;
        private Button button1;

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
            button1 = new Button();
            this.SuspendLayout();
            label1.Location = new Point(12, 12);
            label1.Name = "label1";
            label1.Size = new Size(360, 90);
            label1.TabIndex = 0;
            button1.Location = new Point(154, 105);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 1;
            button1.Text = "确定&O";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            this.AcceptButton = button1;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 140);
            this.Controls.Add(button1);
            this.Controls.Add(label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "alert_OkButton";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private IContainer components = null;

        public alert_OkButton(string _Title, string _Text)
        {
            InitializeComponent();
            this.Text = _Title;
            label1.Text = _Text;
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
