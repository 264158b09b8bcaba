using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Security.Authentication;
using System.Windows.Forms;

namespace menuviewer_dl
{
    static class mdlMain
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        public static void Main()
        {
            try
            {
                // コントロールおよびメニュービューアアプリの描画が崩れるので修正。
                Application.EnableVisualStyles();
                Application.DoEvents();
                // 西暦固定
                CultureInfo culture = (CultureInfo)Application.CurrentCulture.Clone();
                culture.DateTimeFormat.Calendar = new GregorianCalendar();
                Application.CurrentCulture = culture;
                // TLS1.1/1.2常時許可
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // 多重起動の防止
                if (basPreventMultInstances.DeterrentApp()) // 多重起動
                {
                    // 既存のインスタンスをアクティブにする
                    basPreventMultInstances.ActivePrevInstance();
                    return;
                }

                string DL_FILE = null;
                if (Update.DownloadRuntime(ref DL_FILE))
                {
                    if (!string.IsNullOrEmpty(DL_FILE))
                    {
                        Expand.ExpandRuntime(DL_FILE);
                    }
                }
            }
            catch (Win32Exception e)
            {
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), mdlConst.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
