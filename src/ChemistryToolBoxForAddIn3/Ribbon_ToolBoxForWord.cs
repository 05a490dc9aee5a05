/*
 * Builds a Word ribbon tab with three toggle buttons, each showing one of three left-docked task
 * panes, and decides at load time whether the search pane may be used. On load, CheckLogin reads a
 * current-user registry key. A subkey named after HardwareIdGenerator.DeriveKey() counts as
 * activation; otherwise trial uses are counted in the "IsFirst" value and, when a ping succeeds,
 * checked against a count returned by the server through PostData. The resulting IsShiYong flag
 * gates FindButton_Click. Each button click hides the other two panes, and the panes'
 * VisibleChanged handlers keep the buttons' Checked states in step.
 */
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
        /// <summary>
        /// Set to true only when CheckLogin finds the activation subkey for this machine.
        /// </summary>
        public bool Issign = false;
        /// <summary>
        /// Gates the search pane; set to true by activation or by a trial use still under the limit
        /// of 25.
        /// </summary>
        public bool IsShiYong = false;
        /// <summary>
        /// Filled from the "UserConfign_TelWord" registry value; cleared to empty when the key has
        /// no values or when CheckLogin fails.
        /// </summary>
        public string UserConfign2 = "no";
        public string UserConfign_ShiJuan = "no";

        #region 窗体加载

        #region 我的变量
        /// <summary>
        /// Written only by GetPublicIp, and only when the returned page parses to an address.
        /// </summary>
        private IPAddress publicIp;
        /// <summary>
        /// Local trial counter read from the "IsFirst" registry value; 0 means the add-in has never
        /// run.
        /// </summary>
        private int usedTrialTimes;
        /// <summary>
        /// Trial count reported by the server; parsed from the PostData response and compared
        /// against the same limit of 25.
        /// </summary>
        private int serverTrialTimes;
        #endregion

        //窗体加载处理
        private void Ribbon_ToolBox_Load(object sender, RibbonUIEventArgs e)
        {
            // CheckLogin returns false only when its registry handling throws, so this else branch
            // is the error path. Without registry access the question database is not prepared,
            // but the panes are still created.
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
        private void CreateSmartMarkPane(Window window)
        {
            // Created hidden. The handler lets a pane closed by its own close button uncheck its
            // ribbon button.
            smartMarkPane = AppInfrastructure.AddInHost.ThisAddIn.CustomTaskPanes.Add(new UCSmartMark(), "BJPOpen", window);
            smartMarkPane.Width = 345;
            smartMarkPane.DockPosition = Office.MsoCTPDockPosition.msoCTPDockPositionLeft;
            smartMarkPane.Visible = false;
            smartMarkPane.VisibleChanged += new EventHandler(SmartMarkPane_VisibleChanged);
        }
        private void CreateFindPane(Window window)
        {
            findPane = AppInfrastructure.AddInHost.ThisAddIn.CustomTaskPanes.Add(new UCFind(), "BJPOpen", window);
            findPane.Width = 345;
            findPane.DockPosition = Office.MsoCTPDockPosition.msoCTPDockPositionLeft;
            findPane.Visible = false;
            findPane.VisibleChanged += new EventHandler(FindPane_VisibleChanged);

        }

        private void CreateSignInPane(Window window)
        {
            signInPane = AppInfrastructure.AddInHost.ThisAddIn.CustomTaskPanes.Add(new UCSignIn(), "BJPSignIn", window);
            signInPane.Width = 345;
            signInPane.DockPosition = Office.MsoCTPDockPosition.msoCTPDockPositionLeft;
            signInPane.Visible = false;
            signInPane.VisibleChanged += new EventHandler(SignInPane_VisibleChanged);
        }

        //窗体状态同步处理
        private void SmartMarkPane_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the toggle in step when the pane is hidden by the other buttons' click
            // handlers or by the user closing it.
            AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox.toggleButton_SmartMark.Checked = smartMarkPane.Visible;
        }
        private void FindPane_VisibleChanged(object sender, EventArgs e)
        {
            AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox.toggleButton_Find.Checked = findPane.Visible;
        }

        private void SignInPane_VisibleChanged(object sender, EventArgs e)
        {
            AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox.toggleButton_SignIn.Checked = signInPane.Visible;
        }



        #endregion
        #region 菜单
        //智能标注
        private void SmartMarkButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Hiding the other panes fires their VisibleChanged handlers, which uncheck their
            // buttons, so only this button stays checked.
            if (findPane.Visible || signInPane.Visible)
            {
                findPane.Visible = false;
                signInPane.Visible = false;
            }
            // By the time Click fires, the ribbon has already flipped Checked, so the pane follows
            // the button's new state.
            smartMarkPane.Visible = toggleButton_SmartMark.Checked;
        }

        //搜索
        private void FindButton_Click(object sender, RibbonControlEventArgs e)
        {
            // IsShiYong is decided once, in CheckLogin during Load. When it is false the pane is
            // left untouched and only a warning is shown.
            if (IsShiYong)
            {
                if (smartMarkPane.Visible || signInPane.Visible)
                {
                    smartMarkPane.Visible = false;
                    signInPane.Visible = false;
                }
                findPane.Visible = toggleButton_Find.Checked;
            }
            else
            {
                MessageBox.Show("登录或试用过期！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //登录
        private void SignInButton_Click(object sender, RibbonControlEventArgs e)
        {
            if (findPane.Visible || smartMarkPane.Visible)
            {
                smartMarkPane.Visible = false;
                findPane.Visible = false;
            }
            signInPane.Visible = toggleButton_SignIn.Checked;
        }
        #endregion

        #region 后台方法

        #region 数据上传
        //数据上传
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string PostData(string o, string w, string x = "no", string y = "https://license.example/ceshi/post.php")
        {
            // Sets TLS 1.2 through ServicePointManager, which affects every later request in the
            // process, not only this one.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            // Builds a form body with o as User_Tel, x as User_Sign and w as User_GongNengCode,
            // e.g. PostData(sig, "login", key) sends the hardware signature, the activation key
            // name and the function code "login".
            string z = "User_Tel=" + o + "&User_Sign=" + x + "&User_GongNengCode=" + w;
            // Encoding.Default is the system's ANSI code page, while the reply is read as UTF-8
            // below.
            byte[] aa = Encoding.Default.GetBytes(z);
            System.Net.HttpWebRequest ab = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(y));
            ab.Method = "post";
            ab.ContentType = "application/x-www-form-urlencoded";
            ab.ContentLength = aa.Length;
            Stream ac = ab.GetRequestStream();
            ac.Write(aa, 0, aa.Length);
            ac.Close();

            // Network and HTTP errors are not caught here; they propagate to the caller.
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
            // Returns the raw response text; the trial branch of CheckLogin expects it to be a
            // whole number.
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
                // Uses the default Ping timeout. Any failure, including a thrown exception such as
                // no DNS, counts as offline.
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
            // Picks the first IPv4 address of the local host.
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
                // CreateSubKey opens the key, or creates it if it does not exist, so a first run
                // reaches the trial branch rather than failing.
                RegistryKey settingsKey = Registry.CurrentUser.CreateSubKey(@"Software\\Microsoft\\Office\\Word\\Addins\\WordAddin", true);
                if (settingsKey.GetValueNames().Length > 0)
                {
                    foreach (var item in settingsKey.GetValueNames())
                    {
                        if (item == "UserConfign_TelWord")
                        {
                            // The null checks that follow run after ToString, so they cover only
                            // what ToString itself returns.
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
                        // Activation means a subkey whose name equals the key derived from this
                        // machine's hardware. A matching subkey on another machine does not match.
                        if (item == HardwareIdentity.HardwareIdGenerator.DeriveKey())
                        {
                            if (IsNetworkAvailable() == true) //判断当前网络是否正常连接
                            {
                                try
                                {
                                    // A failed upload only shows a message; the user is still
                                    // treated as activated and the method returns true.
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
                // The (int) cast expects a DWORD value; any other stored type throws and lands in
                // the outer catch.
                usedTrialTimes = (int)trialKey.GetValue("IsFirst", 0);
                // First run: the counter is set to 1, the trial is allowed, and the server is told
                // about the trial use when online.
                if (usedTrialTimes == 0)
                {
                    trialKey.SetValue("IsFirst", 1, RegistryValueKind.DWord);
                    IsShiYong = true;
                    MessageBox.Show("软件尚未激活，当前状态为： 尚未激活\r\n请联系管理员获取激活密钥激活软件！\r\n（试用25次）(忄∩ __ ∩忄)", "谢谢您的使用", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (IsNetworkAvailable() == true)
                    {
                        // This call is not inside its own try, so a network error here reaches the
                        // outer catch and CheckLogin returns false.
                        PostData(HardwareIdentity.HardwareIdGenerator.GetHardwareSignature(), "shiyong", "no");
                    }
                }
                else
                {
                    if (!Issign)
                    {
                        if (IsNetworkAvailable() == true ) //判断当前网络是否正常连接
                        {
                            // Convert.ToInt32 throws on a non-numeric reply, which also ends in
                            // the outer catch.
                            serverTrialTimes = Convert.ToInt32(PostData(HardwareIdentity.HardwareIdGenerator.GetHardwareSignature(), "shiyong", "no")); 
                            // Both counts must be under 25. Example: local 24 and server 10 writes
                            // 25 and allows this run; the next load reads 25 and is refused. With
                            // the first-run write, that gives 25 allowed loads.
                            if (usedTrialTimes < 25 && serverTrialTimes < 25)
                            {
                                int nextCount = usedTrialTimes + 1;
                                // An int passed to SetValue without a kind is stored as a DWORD,
                                // so the cast above keeps working on later loads.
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
                            // Offline, only the local counter limits the trial.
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
                // Every path that does not throw returns true, whether or not the trial has
                // expired; IsShiYong carries that outcome.
                return true;
            }
            catch (Exception)
            {
                // Reached by any exception in the method, including the network and parsing
                // failures above, not only registry errors.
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
        internal RibbonToggleButton toggleButton_SmartMark;
        internal RibbonToggleButton toggleButton_Find;
        internal RibbonToggleButton toggleButton_SignIn;
        /// <summary>
        /// These panes are assigned in Ribbon_ToolBox_Load; the click handlers assume Load has
        /// already run.
        /// </summary>
        private Microsoft.Office.Tools.CustomTaskPane smartMarkPane;
        private Microsoft.Office.Tools.CustomTaskPane findPane;
        private Microsoft.Office.Tools.CustomTaskPane signInPane;

        /// <summary>
        /// Builds the controls via InitializeComponent. Panes and the login check wait for the Load
        /// event that InitializeComponent wires up.
        /// </summary>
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

        /// <summary>
        /// Creates the tab with two groups: a tool group of three large toggle buttons split by
        /// separators, and an about group of four labels. It binds each button's Click handler and
        /// the ribbon's Load handler, and sets RibbonType so the ribbon appears for Word documents.
        /// </summary>
        private void InitializeComponent()
        {
            toolBoxTab = Factory.CreateRibbonTab();
            toolBoxGroup = Factory.CreateRibbonGroup();
            toggleButton_SmartMark = Factory.CreateRibbonToggleButton();
            separatorOne = Factory.CreateRibbonSeparator();
            toggleButton_Find = Factory.CreateRibbonToggleButton();
            separatorTwo = Factory.CreateRibbonSeparator();
            toggleButton_SignIn = Factory.CreateRibbonToggleButton();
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
            toolBoxGroup.Items.Add(toggleButton_SmartMark);
            toolBoxGroup.Items.Add(separatorOne);
            toolBoxGroup.Items.Add(toggleButton_Find);
            toolBoxGroup.Items.Add(separatorTwo);
            toolBoxGroup.Items.Add(toggleButton_SignIn);
            toolBoxGroup.Label = "工具";
            toolBoxGroup.Name = "group1";
            //
            // toggleButton_SmartMark
            //
            toggleButton_SmartMark.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            toggleButton_SmartMark.Image = Properties.Resources.W8tUK3Tf2u();
            toggleButton_SmartMark.Label = "智能标注";
            toggleButton_SmartMark.Name = "toggleButton_SmartMark";
            toggleButton_SmartMark.ShowImage = true;
            toggleButton_SmartMark.Click += new RibbonControlEventHandler(SmartMarkButton_Click);
            //
            // separatorOne
            //
            separatorOne.Name = "separator1";
            //
            // toggleButton_Find
            //
            toggleButton_Find.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            toggleButton_Find.Image = Properties.Resources.搜索;
            toggleButton_Find.Label = "搜索";
            toggleButton_Find.Name = "toggleButton_Find";
            toggleButton_Find.ShowImage = true;
            toggleButton_Find.Click += new RibbonControlEventHandler(FindButton_Click);
            //
            // separatorTwo
            //
            separatorTwo.Name = "separator2";
            //
            // toggleButton_SignIn
            //
            toggleButton_SignIn.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            toggleButton_SignIn.Image = Properties.Resources.rSMUBJdJIo();
            toggleButton_SignIn.Label = "登录";
            toggleButton_SignIn.Name = "toggleButton_SignIn";
            toggleButton_SignIn.ShowImage = true;
            toggleButton_SignIn.Click += new RibbonControlEventHandler(SignInButton_Click);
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
