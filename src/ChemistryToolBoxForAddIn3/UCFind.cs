/*
 * Provides a Word add-in panel that looks up questions by the knowledge point chosen in a tree and
 * steps through their bookmarks in Word. UCFind_Load hands treeView1 to a FileTreeManager and
 * loads it from XML. The search button queries QuestionDatabase with the selected node's text and
 * lists each row's file name, path and answer bookmark. Clicking a row opens or reuses that Word
 * document, collects the node's bookmark names into markslist, and GoToBookmarkAt moves the Word
 * selection there. The prev/next, 定位 and 打开答案 buttons then walk markslist or jump to answer
 * bookmarks, sharing curr_bookmark, cur_bookmarks and DaAn_boomark, while tree editing is enabled
 * only while 密码 is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppInfrastructure;
using FileTreeBrowser;
using QuestionBank;

namespace ChemistryToolBoxForAddIn3
{
	public partial class UCFind : UserControl
	{
		public UCFind()
		{
			// Missing.Value fills the optional Word GoTo arguments, which must be passed by ref,
			// so one field serves every call.
			this.oValue = Missing.Value;
			this.components = null;
			this.InitializeComponent();
		}

		private void UCFind_Load(object sender, EventArgs e)
		{
			this.treeView1.FullRowSelect = true;
			this.treeView1.Indent = 20;
			this.treeView1.ItemHeight = 25;
			this.treeView1.LabelEdit = true;
			this.treeView1.Scrollable = true;
			this.treeView1.ShowPlusMinus = true;
			this.treeView1.ShowRootLines = true;
			// The editing buttons stay disabled until 密码 is checked, and the navigation and 定位
			// buttons stay hidden until a result row is clicked.
			this.checkBox_密码.Checked = false;
			this.checkBox_密码.Enabled = true;
			this.button6_增.Enabled = false;
			this.button1_删.Enabled = false;
			this.button2_改.Enabled = false;
			this.button_prev.Visible = false;
			this.button_next.Visible = false;
			this.button_Locate.Visible = false;
			this.button_OpenAnswer.Enabled = false;
			// The order of these four columns fixes the SubItems indices 0 to 3 that the search
			// fills and the click handlers read by position.
			ColumnHeader columnHeader = new ColumnHeader();
			columnHeader.Text = "变量名";
			columnHeader.Width = 75;
			columnHeader.TextAlign = HorizontalAlignment.Center;
			this.listView1.Columns.Add(columnHeader);
			ColumnHeader columnHeader2 = new ColumnHeader();
			columnHeader2.Text = "标签名字";
			columnHeader2.Width = 127;
			columnHeader2.TextAlign = HorizontalAlignment.Center;
			this.listView1.Columns.Add(columnHeader2);
			ColumnHeader columnHeader3 = new ColumnHeader();
			columnHeader3.Text = "文件路径";
			columnHeader3.Width = 50;
			columnHeader3.TextAlign = HorizontalAlignment.Center;
			this.listView1.Columns.Add(columnHeader3);
			ColumnHeader columnHeader4 = new ColumnHeader();
			columnHeader4.Text = "#";
			columnHeader4.Width = 50;
			columnHeader4.TextAlign = HorizontalAlignment.Center;
			this.listView1.Columns.Add(columnHeader4);
			this.listView1.View = View.Details;
			// The folder is created on first load and left alone when it already exists.
			string text = AddInHost.Ribbons.Ribbon_ToolBox.UserConfign2 + "data/知识库/";
			if (!Directory.Exists(text))
			{
				Directory.CreateDirectory(text);
			}
			// This single manager instance is also used by the update handler's SaveTreeToFile, so
			// the tree is loaded and saved through the same object.
			this.fileTreeManager = new FileTreeManager(this.treeView1, AddInHost.Ribbons.Ribbon_ToolBox.UserConfign2 + "data/密码.accdb");
			this.fileTreeManager.LoadTreeFromXml();
		}

		/// <summary>
		/// Nothing is queried when no node is selected or its text is empty; the list is then left
		/// empty and 打开答案 keeps its earlier state.
		/// </summary>
		private void button_打开sqlite数据库_Click(object sender, EventArgs e)
		{
			this.button_prev.Visible = false;
			this.button_next.Visible = false;
			this.button_打开sqlite数据库.Enabled = false;
			this.button_打开sqlite数据库.Text = "定位";
			this.listView1.Items.Clear();
			// Clearing first means a skipped query leaves no stale results; the query then
			// replaces the static list with its own list.
			UCFind.bookmarkssqldata.Clear();
			if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode.Text != "")
			{
				UCFind.bookmarkssqldata = QuestionDatabase.QueryQuestions(this.treeView1.SelectedNode.Text);
				if (UCFind.bookmarkssqldata.Count != 0)
				{
					foreach (sqldata sqldata in UCFind.bookmarkssqldata)
					{
						// Column 1 holds the file name compared with the active document, column 2
						// the full path opened in Word, and column 3 the answer bookmark used by
						// 打开答案.
						ListViewItem listViewItem = new ListViewItem();
						listViewItem.Text = sqldata.KnowledgePoint;
						listViewItem.SubItems.Add(sqldata.FileName);
						listViewItem.SubItems.Add(sqldata.FileFullName);
						listViewItem.SubItems.Add(sqldata.BookMarkDaAn);
						this.listView1.Items.Add(listViewItem);
					}
				}
				else
				{
					ListViewItem listViewItem2 = new ListViewItem();
					listViewItem2.Text = "未检索到数据。";
					this.listView1.Items.Add(listViewItem2);
					this.toolTip1.Show("未检索到数据。", this.button_打开sqlite数据库, 1200);
				}
				// Enabled once a search has run for a node, whether or not it returned rows.
				this.button_OpenAnswer.Enabled = true;
			}
			// The caption and enabled state are restored on every path, including when no node was
			// selected.
			this.button_打开sqlite数据库.Enabled = true;
			this.button_打开sqlite数据库.Text = "打开";
		}

		private void checkBox_显示标记_CheckedChanged(object sender, EventArgs e)
		{
			if (AddInHost.ThisAddIn.Application.Documents.Count == 0)
			{
				return;
			}
			if (this.checkBox_显示标记.Checked)
			{
				AddInHost.ThisAddIn.Application.ActiveWindow.View.ShowBookmarks = true;
				// The count is read from the active document, which the check above makes sure is open.
				this.checkBox_显示标记.Text = "显示标记:" + AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks.Count.ToString() + "个";
				return;
			}
			AddInHost.ThisAddIn.Application.ActiveWindow.View.ShowBookmarks = false;
			this.checkBox_显示标记.Text = "隐藏标记";
		}

		/// <summary>
		/// Opens or reuses the clicked row's Word document, gathers its question bookmarks for the
		/// selected node into markslist, and jumps to the first one.
		/// </summary>
		private void listView1_MouseDown(object sender, MouseEventArgs e)
		{
			ListViewItem itemAt = this.listView1.GetItemAt(e.X, e.Y);
			if (itemAt == null)
			{
				return;
			}
			ListViewItem.ListViewSubItem subItemAt = itemAt.GetSubItemAt(e.X, e.Y);
			int num = itemAt.SubItems.IndexOf(subItemAt);
			// Clicks in column 3, the answer column, do nothing here.
			if (num != 3)
			{
				// With no document open, the row's full path is opened directly after checking it
				// exists.
				if (AddInHost.ThisAddIn.Application.Documents.Count == 0)
				{
					if (!File.Exists(itemAt.SubItems[2].Text))
					{
						this.toolTip1.Show("Word文件不存在。", this.button_打开sqlite数据库, 1200);
						return;
					}
					UCFind.markslist.Clear();
					Microsoft.Office.Interop.Word.Documents documents = AddInHost.ThisAddIn.Application.Documents;
					object fileName = itemAt.SubItems[2].Text;
					object missing = Type.Missing;
					Microsoft.Office.Interop.Word.Document document = documents.Open(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
					this.cur_bookmarks = document.Bookmarks;
					foreach (Microsoft.Office.Interop.Word.Bookmark item in document.Bookmarks)
					{
						// Matching is by substring: with node 氧化还原 and bookmarks 氧化还原1,
						// 氧化还原1_Answer and 氧化还原2, markslist becomes [氧化还原1, 氧化还原2].
						if (item.Name.Contains(this.treeView1.SelectedNode.Text) && !item.Name.Contains("_Answer"))
						{
							UCFind.markslist.Add(item.Name);
						}
					}
					// These button states are provisional; GoToBookmarkAt sets prev/next again
					// from the entry it lands on, and leaves them as set here when markslist is
					// empty.
					if (UCFind.markslist.Count > 1)
					{
						this.button_prev.Visible = false;
						this.button_prev.Enabled = false;
						this.button_next.Visible = true;
						this.button_next.Enabled = true;
					}
					else
					{
						this.button_prev.Visible = false;
						this.button_next.Visible = false;
					}
					this.GoToBookmarkAt(0, this.cur_bookmarks);
					return;
				}
				// When the active document's name equals the row's file name, its bookmarks are
				// used without reopening the file.
				if (AddInHost.ThisAddIn.Application.ActiveDocument.Name == itemAt.SubItems[1].Text)
				{
					UCFind.markslist.Clear();
					this.cur_bookmarks = AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks;
					foreach (Microsoft.Office.Interop.Word.Bookmark bookmark in AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks)
					{
						if (bookmark.Name.Contains(this.treeView1.SelectedNode.Text) && !bookmark.Name.Contains("_Answer"))
						{
							UCFind.markslist.Add(bookmark.Name);
						}
					}
					if (UCFind.markslist.Count > 1)
					{
						this.button_prev.Visible = false;
						this.button_prev.Enabled = false;
						this.button_next.Visible = true;
						this.button_next.Enabled = true;
					}
					else
					{
						this.button_prev.Visible = false;
						this.button_next.Visible = false;
					}
					this.GoToBookmarkAt(0, this.cur_bookmarks);
					return;
				}
				// Otherwise every open document is closed before the row's file is opened; the
				// loop walks a ToList snapshot, so it is not enumerating Documents while that
				// collection shrinks.
				UCFind.markslist.Clear();
				foreach (Microsoft.Office.Interop.Word.Document document2 in AddInHost.ThisAddIn.Application.Documents.Cast<Microsoft.Office.Interop.Word.Document>().ToList())
				{
					// -2 is wdPromptToSaveChanges, so Word asks before unsaved edits in an open
					// document are dropped.
					object saveChanges = -2;
					object originalFormat = Type.Missing;
					object routeDocument = Type.Missing;
					((Microsoft.Office.Interop.Word._Document)document2).Close(ref saveChanges, ref originalFormat, ref routeDocument);
				}
				if (File.Exists(itemAt.SubItems[2].Text))
				{
					Microsoft.Office.Interop.Word.Documents documents2 = AddInHost.ThisAddIn.Application.Documents;
					object fileName2 = itemAt.SubItems[2].Text;
					object missing2 = Type.Missing;
					Microsoft.Office.Interop.Word.Document document3 = documents2.Open(ref fileName2, ref missing2, ref missing2, ref missing2, ref missing2, ref missing2, ref missing2, ref missing2, ref missing2, ref missing2, ref missing2, ref missing2, ref missing2, ref missing2, ref missing2, ref missing2);
					this.cur_bookmarks = document3.Bookmarks;
					foreach (Microsoft.Office.Interop.Word.Bookmark bookmark2 in document3.Bookmarks)
					{
						// A trailing "_Answer" marks an answer bookmark (see GoToBookmarkAt). Excluding
						// these keeps answers out of the stepping list.
						if (bookmark2.Name.Contains(this.treeView1.SelectedNode.Text) && !bookmark2.Name.Contains("_Answer"))
						{
							UCFind.markslist.Add(bookmark2.Name);
						}
					}
					if (UCFind.markslist.Count > 1)
					{
						this.button_prev.Visible = false;
						this.button_prev.Enabled = false;
						this.button_next.Visible = true;
						this.button_next.Enabled = true;
					}
					else
					{
						this.button_prev.Visible = false;
						this.button_next.Visible = false;
					}
					this.GoToBookmarkAt(0, this.cur_bookmarks);
					return;
				}
				// Reached when the file is missing, after all documents have already been closed.
				this.toolTip1.Show("Word文件不存在。", this.button_打开sqlite数据库, 1200);
			}
		}

		/// <summary>
		/// Moves the Word selection to markslist[index] and shows prev/next for that position.
		/// index must lie inside markslist, and an empty markslist goes nowhere. When a bookmark named
		/// the same plus "_Answer" exists, it is kept as the answer target and the 定位 button is shown.
		/// </summary>
		private void GoToBookmarkAt(int index, Microsoft.Office.Interop.Word.Bookmarks bookmarks)
		{
			if (UCFind.markslist.Count == 0)
			{
				this.button_Locate.Visible = false;
				return;
			}
			object obj = UCFind.markslist[index];
			this.curr_bookmark = UCFind.markslist[index];
			object obj2 = Microsoft.Office.Interop.Word.WdGoToItem.wdGoToBookmark;
			// oValue fills the Which and Count arguments, and the bookmark name goes in the Name
			// argument.
			AddInHost.ThisAddIn.Application.Selection.GoTo(ref obj2, ref this.oValue, ref this.oValue, ref obj);
			// Exists is asked of the collection passed in, which callers pass as cur_bookmarks
			// from the document used on the last row click.
			if (bookmarks.Exists(UCFind.markslist[index] + "_Answer"))
			{
				this.button_Locate.Visible = true;
				this.DaAn_boomark = UCFind.markslist[index] + "_Answer";
			}
			else
			{
				this.button_Locate.Visible = false;
				this.DaAn_boomark = null;
			}
			// The position is recomputed as the entry named curr_bookmark, not taken from index.
			// Prev/next clicks recompute it the same way.
			int num = UCFind.markslist.IndexOf(this.curr_bookmark);
			// With three entries: num 0 hides prev and shows next, num 1 shows both, num 2 shows
			// prev and hides next; a single entry hides both.
			if (num == 0)
			{
				this.button_prev.Enabled = false;
				this.button_prev.Visible = false;
			}
			if (num == UCFind.markslist.Count - 1)
			{
				this.button_next.Enabled = false;
				this.button_next.Visible = false;
			}
			if (num > 0)
			{
				this.button_prev.Enabled = true;
				this.button_prev.Visible = true;
			}
			if (num < UCFind.markslist.Count - 1)
			{
				this.button_next.Enabled = true;
				this.button_next.Visible = true;
			}
		}

		/// <summary>
		/// Unlike GoToBookmarkAt, this leaves markslist, curr_bookmark and the buttons untouched,
		/// so jumping to an answer keeps the stepping position.
		/// </summary>
		private void GoToBookmark(string bookmarkName)
		{
			object obj = bookmarkName;
			object obj2 = Microsoft.Office.Interop.Word.WdGoToItem.wdGoToBookmark;
			AddInHost.ThisAddIn.Application.Selection.GoTo(ref obj2, ref this.oValue, ref this.oValue, ref obj);
		}

		/// <summary>
		/// Steps back one entry from curr_bookmark; the button is visible only when that entry's
		/// index is above 0.
		/// </summary>
		private void button_PrevSheet_Click(object sender, EventArgs e)
		{
			int num = UCFind.markslist.IndexOf(this.curr_bookmark);
			this.GoToBookmarkAt(num - 1, this.cur_bookmarks);
		}

		/// <summary>
		/// Steps forward one entry; the button is visible only when curr_bookmark is not the last
		/// entry.
		/// </summary>
		private void button_NextSheet_Click(object sender, EventArgs e)
		{
			int num = UCFind.markslist.IndexOf(this.curr_bookmark);
			this.GoToBookmarkAt(num + 1, this.cur_bookmarks);
		}

		/// <summary>
		/// The 定位 button is visible only while GoToBookmarkAt has stored an answer name here.
		/// </summary>
		private void button_Locate_Click(object sender, EventArgs e)
		{
			this.GoToBookmark(this.DaAn_boomark);
		}

		/// <summary>
		/// Goes to the answer bookmark of the result row selected in listView1, which the search put
		/// in its column 3.
		/// </summary>
		private void button_打开答案_Click(object sender, EventArgs e)
		{
			if (this.listView1.SelectedItems.Count != 0)
			{
				this.GoToBookmark(this.listView1.SelectedItems[0].SubItems[3].Text);
			}
		}

		/// <summary>
		/// A knowledge point gets a new sibling under its parent, and a chapter gets a new child.
		/// The new node becomes selected with Name 知识点, so the later checks see it and the tooltip
		/// is skipped. Any other selection only shows the tooltip.
		/// </summary>
		private void button6_增_Click(object sender, EventArgs e)
		{
			if (this.treeView1.SelectedNode != null)
			{
				if (this.treeView1.SelectedNode.Name == "知识点")
				{
					TreeNode treeNode = this.treeView1.SelectedNode.Parent.Nodes.Add("新知识点");
					treeNode.Name = "知识点";
					this.treeView1.SelectedNode = treeNode;
					treeNode.BeginEdit();
				}
				if (this.treeView1.SelectedNode.Name == "知识章节")
				{
					TreeNode treeNode2 = this.treeView1.SelectedNode.Nodes.Add("新知识点");
					treeNode2.Name = "知识点";
					this.treeView1.SelectedNode = treeNode2;
					treeNode2.BeginEdit();
				}
				if (this.treeView1.SelectedNode.Name != "知识点" && this.treeView1.SelectedNode.Name != "知识章节")
				{
					this.toolTip1.Show("请选择要添加知识点的知识章节。", this.button6_增, 1200);
					return;
				}
			}
			else
			{
				this.toolTip1.Show("请选择要添加知识点的知识章节。", this.button6_增, 1200);
			}
		}

		/// <summary>
		/// Only a node named 知识点 with no child nodes is removed; every other case only shows a
		/// tooltip.
		/// </summary>
		private void button1_删_Click(object sender, EventArgs e)
		{
			if (this.treeView1.SelectedNode != null)
			{
				if (this.treeView1.SelectedNode.Name == "知识点")
				{
					if (this.treeView1.SelectedNode.Nodes.Count == 0)
					{
						this.treeView1.SelectedNode.Remove();
						return;
					}
					this.toolTip1.Show("包含订阅者，在删除前请先删除所有的订阅者", this.button1_删, 1200);
					return;
				}
				else
				{
					this.toolTip1.Show("只能删除知识点", this.button1_删, 1200);
				}
			}
			else
			{
				this.toolTip1.Show("没有选中要删除的知识点", this.button1_删, 1200);
			}
		}

		/// <summary>
		/// The usage hints appear only when SaveTreeToFile returns true; a false result shows
		/// nothing.
		/// </summary>
		private void button习题内容更新_Click(object sender, EventArgs e)
		{
			if (this.fileTreeManager.SaveTreeToFile())
			{
				this.toolTip1.Show("1、本功能可选中单个章节后更新，也可选中根目录更新全部章节。\n\n2、您可通过向题目文件\n添加形如{{练习题A}}的超链接标签实现融会贯通的目的。", this.button2_改, 1200);
			}
		}

		/// <summary>
		/// Checking 密码 enables 增, 删 and 检查更新 together, and unchecking disables all three again.
		/// </summary>
		private void checkBox_密码_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_密码.Checked)
			{
				this.button6_增.Enabled = true;
				this.button1_删.Enabled = true;
				this.button2_改.Enabled = true;
				return;
			}
			this.button6_增.Enabled = false;
			this.button1_删.Enabled = false;
			this.button2_改.Enabled = false;
		}

		/// <summary>
		/// Disposing the container also disposes toolTip1, which was created with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: creates and places the controls and attaches the mouse, click, check
		/// and Load handlers, so UCFind_Load runs only after this has finished.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.listView1 = new ListView();
			this.treeView1 = new TreeView();
			this.groupBox1 = new GroupBox();
			this.checkBox_密码 = new CheckBox();
			this.button2_改 = new Button();
			this.button1_删 = new Button();
			this.button6_增 = new Button();
			this.button_打开sqlite数据库 = new Button();
			this.button_OpenAnswer = new Button();
			this.button_Locate = new Button();
			this.checkBox_显示标记 = new CheckBox();
			this.button_prev = new Button();
			this.button_next = new Button();
			this.toolTip1 = new ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.listView1.BackColor = Color.FromArgb(255, 204, 153);
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new Point(11, 280);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new Size(307, 281);
			this.listView1.TabIndex = 9;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = View.Details;
			this.listView1.MouseDown += new MouseEventHandler(this.listView1_MouseDown);
			this.treeView1.BackColor = Color.FromArgb(255, 204, 153);
			this.treeView1.Location = new Point(11, 11);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new Size(208, 258);
			this.treeView1.TabIndex = 8;
			this.groupBox1.BackColor = Color.FromArgb(255, 204, 153);
			this.groupBox1.Controls.Add(this.checkBox_密码);
			this.groupBox1.Controls.Add(this.button2_改);
			this.groupBox1.Controls.Add(this.button6_增);
			this.groupBox1.Controls.Add(this.button1_删);
			this.groupBox1.Location = new Point(227, 11);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(93, 139);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "增删改查";
			this.checkBox_密码.AutoSize = true;
			this.checkBox_密码.Location = new Point(16, 104);
			this.checkBox_密码.Name = "checkBox_密码";
			this.checkBox_密码.Size = new Size(48, 16);
			this.checkBox_密码.TabIndex = 5;
			this.checkBox_密码.Text = "密码";
			this.checkBox_密码.UseVisualStyleBackColor = true;
			this.checkBox_密码.CheckedChanged += new EventHandler(this.checkBox_密码_CheckedChanged);
			this.button2_改.BackColor = Color.FromArgb(153, 204, 153);
			this.button2_改.Location = new Point(16, 72);
			this.button2_改.Name = "button2_改";
			this.button2_改.Size = new Size(66, 26);
			this.button2_改.TabIndex = 4;
			this.button2_改.Text = "检查更新";
			this.button2_改.UseVisualStyleBackColor = false;
			this.button2_改.Click += new EventHandler(this.button习题内容更新_Click);
			this.button6_增.BackColor = Color.FromArgb(153, 204, 153);
			this.button6_增.Location = new Point(16, 20);
			this.button6_增.Name = "button1_删";
			this.button6_增.Size = new Size(66, 26);
			this.button6_增.TabIndex = 2;
			this.button6_增.Text = "增";
			this.button6_增.UseVisualStyleBackColor = false;
			this.button6_增.Click += new EventHandler(this.button6_增_Click);
			this.button1_删.BackColor = Color.FromArgb(153, 204, 153);
			this.button1_删.Location = new Point(16, 46);
			this.button1_删.Name = "button6_增";
			this.button1_删.Size = new Size(66, 26);
			this.button1_删.TabIndex = 3;
			this.button1_删.Text = "删";
			this.button1_删.UseVisualStyleBackColor = false;
			this.button1_删.Click += new EventHandler(this.button1_删_Click);
			this.button_打开sqlite数据库.BackColor = Color.FromArgb(153, 204, 153);
			this.button_打开sqlite数据库.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.button_打开sqlite数据库.Location = new Point(225, 218);
			this.button_打开sqlite数据库.Name = "button_打开sqlite数据库";
			this.button_打开sqlite数据库.Size = new Size(93, 51);
			this.button_打开sqlite数据库.TabIndex = 11;
			this.button_打开sqlite数据库.Text = "打开";
			this.button_打开sqlite数据库.UseVisualStyleBackColor = false;
			this.button_打开sqlite数据库.Click += new EventHandler(this.button_打开sqlite数据库_Click);
			this.button_OpenAnswer.BackColor = Color.FromArgb(128, 255, 128);
			this.button_OpenAnswer.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.button_OpenAnswer.ForeColor = Color.Red;
			this.button_OpenAnswer.Location = new Point(11, 599);
			this.button_OpenAnswer.Name = "button_OpenAnswer";
			this.button_OpenAnswer.Size = new Size(307, 36);
			this.button_OpenAnswer.TabIndex = 20;
			this.button_OpenAnswer.Text = "打开答案";
			this.button_OpenAnswer.UseVisualStyleBackColor = false;
			this.button_OpenAnswer.Click += new EventHandler(this.button_打开答案_Click);
			this.button_Locate.BackColor = Color.FromArgb(255, 128, 128);
			this.button_Locate.Location = new Point(252, 567);
			this.button_Locate.Name = "button_Locate";
			this.button_Locate.Size = new Size(66, 26);
			this.button_Locate.TabIndex = 19;
			this.button_Locate.Text = "定位";
			this.button_Locate.UseVisualStyleBackColor = false;
			this.button_Locate.Click += new EventHandler(this.button_Locate_Click);
			this.checkBox_显示标记.AutoSize = true;
			this.checkBox_显示标记.Location = new Point(11, 567);
			this.checkBox_显示标记.Name = "checkBox_显示标记";
			this.checkBox_显示标记.Size = new Size(72, 16);
			this.checkBox_显示标记.TabIndex = 18;
			this.checkBox_显示标记.Text = "隐藏标记";
			this.checkBox_显示标记.UseVisualStyleBackColor = true;
			this.checkBox_显示标记.CheckedChanged += new EventHandler(this.checkBox_显示标记_CheckedChanged);
			this.button_prev.BackColor = Color.FromArgb(153, 204, 153);
			this.button_prev.Location = new Point(109, 567);
			this.button_prev.Name = "button_prev";
			this.button_prev.Size = new Size(66, 26);
			this.button_prev.TabIndex = 16;
			this.button_prev.Text = "上一条";
			this.button_prev.UseVisualStyleBackColor = false;
			this.button_prev.Click += new EventHandler(this.button_PrevSheet_Click);
			this.button_next.BackColor = Color.FromArgb(153, 204, 153);
			this.button_next.Location = new Point(180, 567);
			this.button_next.Name = "button_next";
			this.button_next.Size = new Size(66, 26);
			this.button_next.TabIndex = 17;
			this.button_next.Text = "下一条";
			this.button_next.UseVisualStyleBackColor = false;
			this.button_next.Click += new EventHandler(this.button_NextSheet_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(255, 255, 153);
			base.Controls.Add(this.button_OpenAnswer);
			base.Controls.Add(this.button_Locate);
			base.Controls.Add(this.checkBox_显示标记);
			base.Controls.Add(this.button_prev);
			base.Controls.Add(this.button_next);
			base.Controls.Add(this.button_打开sqlite数据库);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.listView1);
			base.Controls.Add(this.treeView1);
			base.Name = "UCFind";
			base.Size = new Size(330, 682);
			base.Load += new EventHandler(this.UCFind_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Created in UCFind_Load; it is null until the control has loaded.
		/// </summary>
		private FileTreeManager fileTreeManager;

		/// <summary>
		/// Static, so it is shared by every UCFind instance. It holds the question bookmark names
		/// of the last clicked row's document in Word's enumeration order, and it is the list that
		/// prev/next walk.
		/// </summary>
		public static List<string> markslist = new List<string>();

		/// <summary>
		/// Bookmarks of the document used on the last row click, checked for matching _Answer names
		/// while stepping.
		/// </summary>
		public Microsoft.Office.Interop.Word.Bookmarks cur_bookmarks;

		/// <summary>
		/// Name of the entry the Word selection was last moved to; prev/next locate their position
		/// by this name.
		/// </summary>
		public string curr_bookmark;

		private object oValue;

		/// <summary>
		/// Holds the current question's name plus "_Answer", or null when no answer bookmark exists.
		/// </summary>
		public string DaAn_boomark;

		/// <summary>
		/// Static search results, cleared and replaced on each search with a selected node.
		/// </summary>
		public static List<sqldata> bookmarkssqldata = new List<sqldata>();

		private IContainer components;

		private ListView listView1;

		private TreeView treeView1;

		private GroupBox groupBox1;

		private CheckBox checkBox_密码;

		private Button button2_改;

		private Button button6_增;

		private Button button1_删;

		private Button button_打开sqlite数据库;

		private Button button_OpenAnswer;

		private Button button_Locate;

		public CheckBox checkBox_显示标记;

		private Button button_prev;

		private Button button_next;

		/// <summary>
		/// Shows each handler's status messages for 1200 ms next to the control named in the call.
		/// </summary>
		private ToolTip toolTip1;
	}
}
