using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Http;
using Microsoft.Office.Interop.Word;
using ChemistryToolBoxForAddIn3.Properties;
using System.Drawing;

namespace ChemistryToolBoxForAddIn3
{
    public partial class Ribbon_ToolBox : RibbonBase
    {
        public int times = 0;
        public bool Issign = false;
        public bool IsShiYong = false;
        public string UserConfign2 = "no";
        public string UserConfign_ShiJuan = "no";

        #region 窗体加载

        #region 我的变量
        private IPAddress publicIp;
        private int usedTrialTimes;
        private int serverTrialTimes;
        #endregion

        //窗体加载处理
        private void Ribbon_ToolBox_Load(object o, RibbonUIEventArgs w)
        {
            if (CheckLogin())
            {
                QuestionBank.QuestionDatabase.EnsureDatabase();
                FileTreeBrowser.FileTreeManager.EnsureUserTreeFile();
                CreateSmartMarkPane(AppInfrastructure.AddInHost.ThisAddIn.Application.ActiveWindow);
                CreateFindPane(AppInfrastructure.AddInHost.ThisAddIn.Application.ActiveWindow);
                CreateSignInPane(AppInfrastructure.AddInHost.ThisAddIn.Application.ActiveWindow);
            }
            else
            {
                UserConfign2 = "";
                UserConfign_ShiJuan = "";
                FileTreeBrowser.FileTreeManager.EnsureUserTreeFile();
                CreateSmartMarkPane(AppInfrastructure.AddInHost.ThisAddIn.Application.ActiveWindow);
                CreateFindPane(AppInfrastructure.AddInHost.ThisAddIn.Application.ActiveWindow);
                CreateSignInPane(AppInfrastructure.AddInHost.ThisAddIn.Application.ActiveWindow);
            }
        }

        //创建窗体
        private void CreateSmartMarkPane(Window o)
        {
            X3JoBjJYUh = AppInfrastructure.AddInHost.ThisAddIn.CustomTaskPanes.Add(new UCSmartMark(), "BJPOpen", o);
            X3JoBjJYUh.Width = 345;
            X3JoBjJYUh.DockPosition = Office.MsoCTPDockPosition.msoCTPDockPositionLeft;
            X3JoBjJYUh.Visible = false;
            X3JoBjJYUh.VisibleChanged += new EventHandler(SmartMarkPane_VisibleChanged);
        }
        private void CreateFindPane(Window o)
        {
            E1QoXRO5Sw = AppInfrastructure.AddInHost.ThisAddIn.CustomTaskPanes.Add(new UCFind(), "BJPOpen", o);
            E1QoXRO5Sw.Width = 345;
            E1QoXRO5Sw.DockPosition = Office.MsoCTPDockPosition.msoCTPDockPositionLeft;
            E1QoXRO5Sw.Visible = false;
            E1QoXRO5Sw.VisibleChanged += new EventHandler(FindPane_VisibleChanged);

        }

        private void CreateSignInPane(Window o)
        {
            FTpo9OJVqZ = AppInfrastructure.AddInHost.ThisAddIn.CustomTaskPanes.Add(new UCSignIn(), "BJPSignIn", o);
            FTpo9OJVqZ.Width = 345;
            FTpo9OJVqZ.DockPosition = Office.MsoCTPDockPosition.msoCTPDockPositionLeft;
            FTpo9OJVqZ.Visible = false;
            FTpo9OJVqZ.VisibleChanged += new EventHandler(SignInPane_VisibleChanged);
        }

        //窗体状态同步处理
        private void SmartMarkPane_VisibleChanged(object o, EventArgs w)
        {
            AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox.WMcodT9ASr.Checked = X3JoBjJYUh.Visible;
        }
        private void FindPane_VisibleChanged(object o, EventArgs w)
        {
            AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox.qLBom8FlNW.Checked = E1QoXRO5Sw.Visible;
        }

        private void SignInPane_VisibleChanged(object o, EventArgs w)
        {
            AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox.MNSoVNH4D7.Checked = FTpo9OJVqZ.Visible;
        }



        #endregion
        #region 菜单
        //智能标注
        private void SmartMarkButton_Click(object o, RibbonControlEventArgs w)
        {
            if (E1QoXRO5Sw.Visible || FTpo9OJVqZ.Visible)
            {
                E1QoXRO5Sw.Visible = false;
                FTpo9OJVqZ.Visible = false;
            }
            X3JoBjJYUh.Visible = WMcodT9ASr.Checked;
        }

        //搜索
        private void FindButton_Click(object o, RibbonControlEventArgs w)
        {
            if (IsShiYong)
            {
                if (X3JoBjJYUh.Visible || FTpo9OJVqZ.Visible)
                {
                    X3JoBjJYUh.Visible = false;
                    FTpo9OJVqZ.Visible = false;
                }
                E1QoXRO5Sw.Visible = qLBom8FlNW.Checked;
            }
            else
            {
                MessageBox.Show("登录或试用过期！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //登录
        private void SignInButton_Click(object o, RibbonControlEventArgs w)
        {
            if (E1QoXRO5Sw.Visible || X3JoBjJYUh.Visible)
            {
                X3JoBjJYUh.Visible = false;
                E1QoXRO5Sw.Visible = false;
            }
            FTpo9OJVqZ.Visible = MNSoVNH4D7.Checked;
        }
        #endregion

        #region 后台方法

        #region 数据上传
        //数据上传
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string PostData(string o, string w, string x = "no", string y = "https://license.example/ceshi/post.php")
        {
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            string z = "User_Tel=" + o + "&User_Sign=" + x + "&User_GongNengCode=" + w;
            byte[] aa = Encoding.Default.GetBytes(z);
            System.Net.HttpWebRequest ab = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(y));
            ab.Method = "post";
            ab.ContentType = "application/x-www-form-urlencoded";
            ab.ContentLength = aa.Length;
            Stream ac = ab.GetRequestStream();
            ac.Write(aa, 0, aa.Length);
            ac.Close();

            System.Net.HttpWebResponse ad = (System.Net.HttpWebResponse)ab.GetResponse();
            StreamReader ae = new StreamReader(ad.GetResponseStream(), Encoding.UTF8);
            string af = ae.ReadToEnd();
            ae.Close();
            ac.Close();
            if (ad != null)
            {
                ad.Close();
            }
            if (ab != null)
            {
                ab.Abort();
            }
            return af;
        }
        #endregion 数据上传

        #region 判断网络是否正常连接
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNetworkAvailable()
        {
            try
            {
                Ping po = new Ping();
                PingReply pr = po.Send("www.baidu.com");
                if (pr.Status == IPStatus.Success) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion 判断网络是否正常连接

        #region 我的方法
        //获取ip
        private void GetPublicIp()
        {
            IPAddress ip = Dns.GetHostAddresses(Dns.GetHostName()).Where(address => address.AddressFamily.ToString().Equals("InterNetwork")).FirstOrDefault();
            Stream stream = null;
            StreamReader reader = null;
            try
            {
                var request = System.Net.WebRequest.Create("http://www.whereismyip.com/");
                var response = request.GetResponse();
                stream = response.GetResponseStream();
                reader = new StreamReader(stream, Encoding.UTF8);
                var Result = reader.ReadToEnd();
                int Start, End;
                Start = Result.IndexOf("What is my IP right now?") + 24;
                End = Result.IndexOf("<br>", Start);
                string strIP = Result.Substring(Start, End - Start);
                IPAddress ip1 = System.Net.IPAddress.Parse(strIP);
                publicIp = ip1;
            }
            catch (Exception ex)
            {
                Console.WriteLine("请求IP异常，异常信息{" + ex.Message + "}");
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        //判断是否登录
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckLogin()
        {
            try
            {
                RegistryKey settingsKey = Registry.CurrentUser.CreateSubKey(@"Software\\Microsoft\\Office\\Word\\Addins\\WordAddin", true);
                if (settingsKey.GetValueNames().Length > 0)
                {
                    foreach (var item in settingsKey.GetValueNames())
                    {
                        if (item == "UserConfign_TelWord")
                        {
                            UserConfign2 = settingsKey.GetValue("UserConfign_TelWord").ToString();
                            if (UserConfign2 == null)
                            {
                                UserConfign2 = "";
                            }
                        }
                        if (item == "UserConfign_ShiJuan")
                        {
                            UserConfign_ShiJuan = settingsKey.GetValue("UserConfign_ShiJuan").ToString();
                            if (UserConfign_ShiJuan == null)
                            {
                                UserConfign_ShiJuan = "";
                            }
                        }
                    }
                }
                else
                {
                    UserConfign2 = "";
                    UserConfign_ShiJuan = "";
                }
                if (settingsKey.SubKeyCount > 0)
                {
                    foreach (string item in settingsKey.GetSubKeyNames())
                    {
                        if (item == HardwareIdentity.HardwareIdGenerator.DeriveKey())
                        {
                            if (IsNetworkAvailable() == true) //判断当前网络是否正常连接
                            {
                                try
                                {
                                    PostData(HardwareIdentity.HardwareIdGenerator.GetHardwareSignature(), "login", item);
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show("登录信息上传失败！");
                                }
                            }
                            Issign = true;
                            IsShiYong = true;
                            return true;
                        }
                    }
                }
                settingsKey.Close();
                RegistryKey trialKey = Registry.CurrentUser.CreateSubKey(@"Software\\Microsoft\\Office\\Word\\Addins\\WordAddin\\", true); //不存在则创建
                usedTrialTimes = (int)trialKey.GetValue("IsFirst", 0);
                if (usedTrialTimes == 0)
                {
                    trialKey.SetValue("IsFirst", 1, RegistryValueKind.DWord);
                    IsShiYong = true;
                    MessageBox.Show("软件尚未激活，当前状态为： 尚未激活\r\n请联系管理员获取激活密钥激活软件！\r\n（试用25次）(忄∩ __ ∩忄)", "谢谢您的使用", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (IsNetworkAvailable() == true)
                    {
                        PostData(HardwareIdentity.HardwareIdGenerator.GetHardwareSignature(), "shiyong", "no");
                    }
                }
                else
                {
                    if (!Issign)
                    {
                        if (IsNetworkAvailable() == true ) //判断当前网络是否正常连接
                        {
                            serverTrialTimes = Convert.ToInt32(PostData(HardwareIdentity.HardwareIdGenerator.GetHardwareSignature(), "shiyong", "no")); 
                            if (usedTrialTimes < 25 && serverTrialTimes < 25)
                            {
                                int nextCount = usedTrialTimes + 1;
                                trialKey.SetValue("IsFirst", nextCount); //将试用次数 +1
                                IsShiYong = true;
                            }
                            else
                            {
                                IsShiYong = false;
                                MessageBox.Show("登录或试用过期！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            if (usedTrialTimes < 25 )
                            {
                                int nextCount = usedTrialTimes + 1;
                                trialKey.SetValue("IsFirst", nextCount); //将试用次数 +1
                                IsShiYong = true;
                            }
                            else
                            {
                                IsShiYong = false;
                                MessageBox.Show("登录或试用过期！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
                trialKey.Close();
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("打开注册表错误!\n请联系管理员！");
                return false;
            }
        }
        #endregion

        #endregion

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components;
        internal RibbonTab toolBoxTab;
        internal RibbonGroup toolBoxGroup;
        internal RibbonSeparator separatorOne;
        internal RibbonSeparator separatorTwo;
        internal RibbonGroup infoGroup;
        internal RibbonLabel infoLabelOne;
        internal RibbonLabel infoLabelTwo;
        internal RibbonLabel infoLabelThree;
        internal RibbonLabel infoLabelFour;
        internal RibbonSeparator infoSeparator;
        internal RibbonToggleButton WMcodT9ASr;
        internal RibbonToggleButton qLBom8FlNW;
        internal RibbonToggleButton MNSoVNH4D7;
        private Microsoft.Office.Tools.CustomTaskPane X3JoBjJYUh;
        private Microsoft.Office.Tools.CustomTaskPane E1QoXRO5Sw;
        private Microsoft.Office.Tools.CustomTaskPane FTpo9OJVqZ;

        public Ribbon_ToolBox(RibbonFactory factory)
            : base(factory)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            toolBoxTab = Factory.CreateRibbonTab();
            toolBoxGroup = Factory.CreateRibbonGroup();
            WMcodT9ASr = Factory.CreateRibbonToggleButton();
            separatorOne = Factory.CreateRibbonSeparator();
            qLBom8FlNW = Factory.CreateRibbonToggleButton();
            separatorTwo = Factory.CreateRibbonSeparator();
            MNSoVNH4D7 = Factory.CreateRibbonToggleButton();
            infoGroup = Factory.CreateRibbonGroup();
            infoLabelOne = Factory.CreateRibbonLabel();
            infoLabelTwo = Factory.CreateRibbonLabel();
            infoLabelThree = Factory.CreateRibbonLabel();
            infoSeparator = Factory.CreateRibbonSeparator();
            infoLabelFour = Factory.CreateRibbonLabel();
            toolBoxTab.SuspendLayout();
            toolBoxGroup.SuspendLayout();
            infoGroup.SuspendLayout();
            SuspendLayout();
            //
            // toolBoxTab
            //
            toolBoxTab.Groups.Add(toolBoxGroup);
            toolBoxTab.Groups.Add(infoGroup);
            toolBoxTab.Label = "化学工具箱";
            toolBoxTab.Name = "tab1";
            //
            // toolBoxGroup
            //
            toolBoxGroup.Items.Add(WMcodT9ASr);
            toolBoxGroup.Items.Add(separatorOne);
            toolBoxGroup.Items.Add(qLBom8FlNW);
            toolBoxGroup.Items.Add(separatorTwo);
            toolBoxGroup.Items.Add(MNSoVNH4D7);
            toolBoxGroup.Label = "工具";
            toolBoxGroup.Name = "group1";
            //
            // WMcodT9ASr
            //
            WMcodT9ASr.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            WMcodT9ASr.Image = Properties.Resources.W8tUK3Tf2u();
            WMcodT9ASr.Label = "智能标注";
            WMcodT9ASr.Name = "toggleButton_SmartMark";
            WMcodT9ASr.ShowImage = true;
            WMcodT9ASr.Click += new RibbonControlEventHandler(SmartMarkButton_Click);
            //
            // separatorOne
            //
            separatorOne.Name = "separator1";
            //
            // qLBom8FlNW
            //
            qLBom8FlNW.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            qLBom8FlNW.Image = Properties.Resources.搜索;
            qLBom8FlNW.Label = "搜索";
            qLBom8FlNW.Name = "toggleButton_Find";
            qLBom8FlNW.ShowImage = true;
            qLBom8FlNW.Click += new RibbonControlEventHandler(FindButton_Click);
            //
            // separatorTwo
            //
            separatorTwo.Name = "separator2";
            //
            // MNSoVNH4D7
            //
            MNSoVNH4D7.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            MNSoVNH4D7.Image = Properties.Resources.rSMUBJdJIo();
            MNSoVNH4D7.Label = "登录";
            MNSoVNH4D7.Name = "toggleButton_SignIn";
            MNSoVNH4D7.ShowImage = true;
            MNSoVNH4D7.Click += new RibbonControlEventHandler(SignInButton_Click);
            //
            // infoGroup
            //
            infoGroup.Items.Add(infoLabelOne);
            infoGroup.Items.Add(infoLabelTwo);
            infoGroup.Items.Add(infoLabelThree);
            infoGroup.Items.Add(infoSeparator);
            infoGroup.Items.Add(infoLabelFour);
            infoGroup.Label = "关于";
            infoGroup.Name = "group2";
            //
            // infoLabelOne
            //
            infoLabelOne.Label = "化学工具箱 Word 插件";
            infoLabelOne.Name = "label1";
            //
            // infoLabelTwo
            //
            infoLabelTwo.Label = "版本：1.0.0.0";
            infoLabelTwo.Name = "label2";
            //
            // infoLabelThree
            //
            infoLabelThree.Label = "仅供教学使用";
            infoLabelThree.Name = "label3";
            //
            // infoSeparator
            //
            infoSeparator.Name = "separator3";
            //
            // infoLabelFour
            //
            infoLabelFour.Label = "请联系管理员获取激活密钥";
            infoLabelFour.Name = "label4";
            //
            // Ribbon_ToolBox
            //
            Name = "Ribbon_ToolBox";
            RibbonType = "Microsoft.Word.Document";
            Tabs.Add(toolBoxTab);
            Load += new RibbonUIEventHandler(Ribbon_ToolBox_Load);
            toolBoxTab.ResumeLayout(false);
            toolBoxTab.PerformLayout();
            toolBoxGroup.ResumeLayout(false);
            toolBoxGroup.PerformLayout();
            infoGroup.ResumeLayout(false);
            infoGroup.PerformLayout();
            ResumeLayout(false);
        }

        #endregion


    }
}
