using System;
using System.Drawing;
using System.Windows.Forms;

namespace menuviewer_dl
{
    // ************************************************************
    // ダウンロード・展開の進捗ウィンドウ
    public partial class DownloadProgress : Form
    {
        private Label lblMessage;
        private ProgressBar prgProgress;
        private Button btnCancel;

        // キャンセルボタンが押された
        public event EventHandler CancelClick;

        public DownloadProgress()
        {
            InitializeComponent();
        }

        // 表示するメッセージ
        public string Message
        {
            set
            {
                lblMessage.Text = value;
            }
        }

        // 進捗率（％）
        public int Percent
        {
            set
            {
                prgProgress.Style = ProgressBarStyle.Continuous;
                prgProgress.Value = Math.Max(0, Math.Min(100, value));
            }
        }

        // 進捗率の分からない処理中表示（マーキー）
        public bool Marquee
        {
            set
            {
                prgProgress.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            btnCancel.Enabled = false;
            if (CancelClick != null)
            {
                CancelClick(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.prgProgress = new ProgressBar();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // lblMessage
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Size = new Size(360, 36);
            // prgProgress
            this.prgProgress.Location = new Point(12, 52);
            this.prgProgress.Size = new Size(360, 20);
            this.prgProgress.Maximum = 100;
            // btnCancel
            this.btnCancel.Location = new Point(282, 82);
            this.btnCancel.Size = new Size(90, 26);
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // DownloadProgress
            this.ClientSize = new Size(384, 120);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.prgProgress);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = mdlConst.APP_TITLE;
            this.ResumeLayout(false);
        }
    }
}
