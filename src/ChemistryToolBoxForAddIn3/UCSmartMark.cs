/*
 * Drives a Word add-in pane for tagging exam papers. The user picks a paper from a folder tree,
 * the document opens in Word, and metadata guessed from its file name fills five text boxes.
 * Tagging a selection with a knowledge point does several things: it wraps the text in a bookmark,
 * saves the document, records the question through QuestionDatabase, and queues it in a list to
 * wait for its answer. Clicking a queued row makes that question current again, and marking the
 * answer text adds a second bookmark ending in "_Answer". curr_bookmark and curr_data carry the
 * current question between these handlers, and listDaAn mirrors the rows of listViewAnswers by
 * bookmark name.
 */
namespace ChemistryToolBoxForAddIn3
{
    using FileTreeBrowser;
    using QuestionBank;
    using Microsoft.Office.Interop.Word;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using AppInfrastructure;
    using CheckBox = System.Windows.Forms.CheckBox;
    using Font = System.Drawing.Font;
    using View = System.Windows.Forms.View;

    /// <summary>
    /// Controls are built in InitializeComponent, but the tree managers and list columns are only
    /// set up when Load fires, so handlers that use knowledgeTreeManager rely on Load having run.
    /// </summary>
    public class UCSmartMark : UserControl
    {
        /// <summary>
        /// Owns treeViewKnowledge. It is created in Load and used by buttonSave_Click to write the
        /// edited tree.
        /// </summary>
        private FileTreeManager knowledgeTreeManager;
        /// <summary>
        /// Fills treeViewPapers from the paper folder during Load and is not used afterwards in
        /// this class.
        /// </summary>
        private FileTreeManager paperTreeManager;
        /// <summary>
        /// Bookmark name of the question currently in play. It is set when a knowledge point is
        /// entered, reloaded from listDaAn when a pending row is clicked, and suffixed with
        /// "_Answer" for the answer bookmark.
        /// </summary>
        public string curr_bookmark;
        /// <summary>
        /// Record of the current question. It is passed again to InsertBookmark with the answer, so
        /// both refer to the same question.
        /// </summary>
        public sqldata curr_data = new sqldata();
        public int addDaAn = 0;
        /// <summary>
        /// The listDaAn entry that matches selectedItem. It is removed from listDaAn when its
        /// answer is entered or cancelled.
        /// </summary>
        private ListViewDaAn selectedAnswer;
        /// <summary>
        /// Runs parallel to the rows of listViewAnswers: each row's second column holds the same
        /// bookmark name as one entry here, which is how a clicked row finds its data.
        /// </summary>
        public List<ListViewDaAn> listDaAn = new List<ListViewDaAn>();
        /// <summary>
        /// Supplies the numeric suffix that keeps bookmark names distinct when the same knowledge
        /// point is tagged again in one document.
        /// </summary>
        private Random random = new Random();
        /// <summary>
        /// The row last clicked in listViewAnswers. The answer-entry and delete handlers remove it,
        /// so they depend on a row having been clicked first; that click is also the only place
        /// their buttons get enabled.
        /// </summary>
        private ListViewItem selectedItem;
        private IContainer components = null;
        private TreeView treeViewKnowledge;
        private TreeView treeViewPapers;
        private GroupBox groupBoxKnowledgeTree;
        private Button buttonDeleteGroup;
        private Button buttonNewGroup;
        private Button buttonNewPoint;
        private Button buttonDeletePoint;
        private CheckBox checkBoxManage;
        private Button buttonSave;
        private Button buttonEnterKnowledgePoint;
        private Button buttonEnterAnswer;
        public CheckBox checkBox_显示标记;
        private Label labelConnectedFile;
        private ToolTip toolTip;
        private Label labelYear;
        private Label labelDistrict;
        private Label labelGrade;
        private Label labelSemester;
        private Label labelStage;
        private TextBox textBoxYear;
        private TextBox textBoxDistrict;
        private TextBox textBoxGrade;
        private TextBox textBoxSemester;
        private TextBox textBoxStage;
        private ListView listViewAnswers;
        private Button buttonAnswerDelete;
        private Button buttonAnswerReset;
        /// <summary>
        /// Serial number shown in the first column of each pending row. It starts at 1, rises by
        /// one per entered point, and is not reset when the list is cleared, so numbers keep rising
        /// across resets.
        /// </summary>
        public int waitDaAn = 1;

        public UCSmartMark()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets up both trees and the pending-answer list once, when the control is first shown.
        /// </summary>
        private void UCSmartMark_Load(object sender, EventArgs e)
        {
            // Binds the knowledge tree to the path held in UserConfign2 (made a string by the
            // concatenation) and fills it with LoadTreeFromXml.
            this.knowledgeTreeManager = new FileTreeManager(this.treeViewKnowledge, AddInHost.Ribbons.Ribbon_ToolBox.UserConfign2 + "");
            this.knowledgeTreeManager.LoadTreeFromXml();
            this.treeViewKnowledge.FullRowSelect = true;
            this.treeViewKnowledge.Indent = 20;
            this.treeViewKnowledge.ItemHeight = 0x19;
            // LabelEdit has to stay true because the new-group and new-point handlers call
            // BeginEdit, which TreeView only allows while label editing is on.
            this.treeViewKnowledge.LabelEdit = true;
            this.treeViewKnowledge.Scrollable = true;
            this.treeViewKnowledge.ShowPlusMinus = true;
            this.treeViewKnowledge.ShowRootLines = true;
            // The paper tree shows check boxes, but its labels cannot be renamed.
            this.treeViewPapers.CheckBoxes = true;
            this.treeViewPapers.FullRowSelect = true;
            this.treeViewPapers.Indent = 20;
            this.treeViewPapers.ItemHeight = 0x19;
            this.treeViewPapers.LabelEdit = false;
            this.treeViewPapers.Scrollable = true;
            this.treeViewPapers.ShowPlusMinus = true;
            this.treeViewPapers.ShowRootLines = true;
            // Clears the designer defaults for grade, semester and stage, so the boxes stay empty
            // until a paper is opened and ParseFileNameInfo fills them.
            this.textBoxYear.Text = "";
            this.textBoxDistrict.Text = "";
            this.textBoxGrade.Text = "";
            this.textBoxSemester.Text = "";
            this.textBoxStage.Text = "";
            // The pending list and its two buttons stay hidden until the first knowledge point is
            // entered. When shown, the list sits in the same place as treeViewPapers.
            this.buttonAnswerDelete.Visible = false;
            this.buttonAnswerReset.Visible = false;
            this.listViewAnswers.Visible = false;
            // The three columns are serial number, bookmark name and selected text. They match the
            // SubItems added by buttonEnterKnowledgePoint_Click, and MatchesSelectedItem reads
            // column index 1.
            ColumnHeader value = new ColumnHeader {
                Text = "序号",
                Width = 0x2d,
                TextAlign = HorizontalAlignment.Center
            };
            this.listViewAnswers.Columns.Add(value);
            ColumnHeader header2 = new ColumnHeader {
                Text = "标签名称",
                Width = 150,
                TextAlign = HorizontalAlignment.Center
            };
            this.listViewAnswers.Columns.Add(header2);
            ColumnHeader header3 = new ColumnHeader {
                Text = "参考答案",
                Width = 150,
                TextAlign = HorizontalAlignment.Center
            };
            this.listViewAnswers.Columns.Add(header3);
            this.listViewAnswers.View = View.Details;
            // Tree editing starts switched off. The buttons are also disabled directly, because
            // setting Checked to the value it already holds raises no CheckedChanged event.
            this.checkBoxManage.Checked = false;
            this.buttonNewGroup.Enabled = false;
            this.buttonDeleteGroup.Enabled = false;
            this.buttonNewPoint.Enabled = false;
            this.buttonDeletePoint.Enabled = false;
            this.buttonSave.Enabled = false;
            // Answer entry stays disabled, shown in grey (0xe0e0e0), until a pending row is
            // clicked.
            this.buttonEnterAnswer.Enabled = false;
            this.buttonEnterAnswer.BackColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.labelConnectedFile.Text = "连接文件：";
            // The path ends in "智能眼.mdb" but is handled as a folder. It is created when missing,
            // so BuildDirectoryTree always gets a directory that exists.
            string sourceFileName = AddInHost.Ribbons.Ribbon_ToolBox.UserConfign_ShiJuan + @"智能眼.mdb";
            if (!System.IO.Directory.Exists(sourceFileName))
            {
                System.IO.Directory.CreateDirectory(sourceFileName);
            }
            this.paperTreeManager = new FileTreeManager(this.treeViewPapers, sourceFileName);
            this.paperTreeManager.BuildDirectoryTree();
        }

        /// <summary>
        /// Adds a node named "知识点组" beside a selected group or inside a selected point, selects it
        /// and opens its label for editing. The checks run one after another against the current
        /// SelectedNode, and the new node is always a group. So after the first branch moves the
        /// selection, the second check no longer matches, and one click adds one node.
        /// </summary>
        private void buttonNewGroup_Click(object sender, EventArgs e)
        {
            if (this.treeViewKnowledge.SelectedNode != null)
            {
                if (this.treeViewKnowledge.SelectedNode.Name == "知识点组")
                {
                    // Adds the new group as a sibling, under the selected group's parent.
                    TreeNode node = this.treeViewKnowledge.SelectedNode.Parent.Nodes.Add("新知识点组");
                    node.Name = "知识点组";
                    this.treeViewKnowledge.SelectedNode = node;
                    node.BeginEdit();
                }
                if (this.treeViewKnowledge.SelectedNode.Name == "知识点")
                {
                    TreeNode node2 = this.treeViewKnowledge.SelectedNode.Nodes.Add("新知识点组");
                    node2.Name = "知识点组";
                    this.treeViewKnowledge.SelectedNode = node2;
                    node2.BeginEdit();
                }
                if ((this.treeViewKnowledge.SelectedNode.Name != "知识点组") && (this.treeViewKnowledge.SelectedNode.Name != "知识点"))
                {
                    // Shown for 0x4b0 = 1200 milliseconds, the duration every tooltip in this
                    // control uses.
                    this.toolTip.Show("请先选中当前知识点组或知识点", this.buttonNewGroup, 0x4b0);
                }
            }
            else
            {
                this.toolTip.Show("请先选中当前知识点组或知识点", this.buttonNewGroup, 0x4b0);
            }
        }

        /// <summary>
        /// Removes a group only when it has no children. A non-empty group or any other node gets a
        /// tooltip instead, so a group's points must be deleted first.
        /// </summary>
        private void buttonDeleteGroup_Click(object sender, EventArgs e)
        {
            if (this.treeViewKnowledge.SelectedNode != null)
            {
                if (this.treeViewKnowledge.SelectedNode.Name == "知识点组")
                {
                    if (this.treeViewKnowledge.SelectedNode.Nodes.Count == 0)
                    {
                        this.treeViewKnowledge.SelectedNode.Remove();
                    }
                    else
                    {
                        this.toolTip.Show("该知识点组不是空的！", this.buttonDeleteGroup, 0x4b0);
                    }
                }
                else
                {
                    this.toolTip.Show("请先选中要删除的知识点组", this.buttonDeleteGroup, 0x4b0);
                }
            }
            else
            {
                this.toolTip.Show("未选中删除节点", this.buttonDeleteGroup, 0x4b0);
            }
        }

        /// <summary>
        /// Works like buttonNewGroup_Click but for points: a selected point gets a sibling point
        /// and a selected group gets a child point. Once the first branch selects the new point,
        /// the second check no longer matches, so one node is added per click.
        /// </summary>
        private void buttonNewPoint_Click(object sender, EventArgs e)
        {
            if (this.treeViewKnowledge.SelectedNode != null)
            {
                if (this.treeViewKnowledge.SelectedNode.Name == "知识点")
                {
                    TreeNode node = this.treeViewKnowledge.SelectedNode.Parent.Nodes.Add("新知识点");
                    node.Name = "知识点";
                    this.treeViewKnowledge.SelectedNode = node;
                    node.BeginEdit();
                }
                if (this.treeViewKnowledge.SelectedNode.Name == "知识点组")
                {
                    TreeNode node2 = this.treeViewKnowledge.SelectedNode.Nodes.Add("新知识点");
                    node2.Name = "知识点";
                    this.treeViewKnowledge.SelectedNode = node2;
                    node2.BeginEdit();
                }
                if ((this.treeViewKnowledge.SelectedNode.Name != "知识点组") && (this.treeViewKnowledge.SelectedNode.Name != "知识点"))
                {
                    this.toolTip.Show("请先选中父知识点", this.buttonNewPoint, 0x4b0);
                }
            }
            else
            {
                this.toolTip.Show("请先选中父知识点", this.buttonNewPoint, 0x4b0);
            }
        }

        /// <summary>
        /// TreeNode.Remove takes the selected point together with any children. Groups are refused
        /// here and go through buttonDeleteGroup_Click instead.
        /// </summary>
        private void buttonDeletePoint_Click(object sender, EventArgs e)
        {
            if (this.treeViewKnowledge.SelectedNode != null)
            {
                if (this.treeViewKnowledge.SelectedNode.Name == "知识点")
                {
                    this.treeViewKnowledge.SelectedNode.Remove();
                }
                else
                {
                    this.toolTip.Show("请先选中要删除的知识点", this.buttonDeletePoint, 0x4b0);
                }
            }
            else
            {
                this.toolTip.Show("未选中删除节点", this.buttonDeletePoint, 0x4b0);
            }
        }

        /// <summary>
        /// Writes the knowledge tree through knowledgeTreeManager. The tooltip appears only when
        /// SaveTreeToFile returns true, and a false result shows nothing.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (this.knowledgeTreeManager.SaveTreeToFile())
            {
                this.toolTip.Show("另一个写入程序有正在执行的操作", this.buttonSave, 0x4b0);
            }
        }

        /// <summary>
        /// Manage mode switches all five tree-editing buttons together. It leaves
        /// treeViewKnowledge.LabelEdit alone, so labels stay editable either way.
        /// </summary>
        private void checkBoxManage_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxManage.Checked)
            {
                this.buttonNewGroup.Enabled = true;
                this.buttonDeleteGroup.Enabled = true;
                this.buttonNewPoint.Enabled = true;
                this.buttonDeletePoint.Enabled = true;
                this.buttonSave.Enabled = true;
            }
            else
            {
                this.buttonNewGroup.Enabled = false;
                this.buttonDeleteGroup.Enabled = false;
                this.buttonNewPoint.Enabled = false;
                this.buttonDeletePoint.Enabled = false;
                this.buttonSave.Enabled = false;
            }
        }

        /// <summary>
        /// A left click first moves the selection to the node under the pointer, or clears it when
        /// there is none. Other mouse buttons act on the existing selection.
        /// </summary>
        private void treeViewPapers_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point point = new Point(e.X, e.Y);
                TreeNode nodeAt = this.treeViewPapers.GetNodeAt(point);
                this.treeViewPapers.SelectedNode = nodeAt;
            }
            // With documents open, a switch happens only for a node whose text contains "试卷" and
            // differs from the active document's name. The else branch below handles the
            // no-document case: it opens any selected node without these checks and without
            // ParseFileNameInfo.
            if (AddInHost.ThisAddIn.Application.Documents.Count > 0)
            {
                if (this.treeViewPapers.SelectedNode != null)
                {
                    if (this.treeViewPapers.SelectedNode.Text.Contains("试卷"))
                    {
                        if (AddInHost.ThisAddIn.Application.ActiveDocument.Name != this.treeViewPapers.SelectedNode.Text)
                        {
                            // Every open document is closed before the new one opens. Documents
                            // whose name contains "智能眼_临时" are discarded, and all others are saved
                            // first. saveChanges 0 is Word's do-not-save option, so Close itself
                            // neither prompts nor saves.
                            foreach (Document document in AddInHost.ThisAddIn.Application.Documents)
                            {
                                if (document.Name.Contains("智能眼_临时"))
                                {
                                    object saveChanges = 0;
                                    object originalFormat = Type.Missing;
                                    object routeDocument = Type.Missing;
                                    document.Close(ref saveChanges, ref originalFormat, ref routeDocument);
                                }
                                else
                                {
                                    document.Save();
                                    object saveChanges = 0;
                                    object originalFormat = Type.Missing;
                                    object routeDocument = Type.Missing;
                                    document.Close(ref saveChanges, ref originalFormat, ref routeDocument);
                                }
                            }
                            // The node's Name holds the file path, while its Text holds only the
                            // display name.
                            object fileName = this.treeViewPapers.SelectedNode.Name;
                            object missing = Type.Missing;
                            // Only the file name carries a value. Every other argument is
                            // Type.Missing, so Word's defaults apply.
                            Document document4 = AddInHost.ThisAddIn.Application.Documents.Open(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                            // ConvertNumbersToText turns automatic list numbering into ordinary
                            // characters in the document text.
                            ListFormat listFormat = document4.Content.ListFormat;
                            missing = Type.Missing;
                            listFormat.ConvertNumbersToText(ref missing);
                            // Fills the five metadata boxes from the opened document's name.
                            this.ParseFileNameInfo(document4.Name);
                            // Matches the check box to Word's bookmark display. Setting CheckState
                            // raises checkBox_显示标记_CheckedChanged when the state changes, and that
                            // handler writes the same value back to the view.
                            if (AddInHost.ThisAddIn.Application.ActiveWindow.View.ShowBookmarks)
                            {
                                this.checkBox_显示标记.CheckState = CheckState.Checked;
                                this.checkBox_显示标记.Text = "显示标记    现有标记：" + AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks.Count.ToString() + "个";
                            }
                            else
                            {
                                this.checkBox_显示标记.CheckState = CheckState.Unchecked;
                                this.checkBox_显示标记.Text = "显示标记";
                            }
                            // ParseFileNameInfo sets the grade to "17342" whenever the file name
                            // contains a digit, so this sync runs for every such name, using the
                            // trimmed values of the boxes.
                            if (this.textBoxGrade.Text == "17342")
                            {
                                sqldata sqldata = new sqldata {
                                    Year = this.textBoxYear.Text.Trim(),
                                    QuXian = this.textBoxDistrict.Text.Trim(),
                                    NianJi = this.textBoxGrade.Text.Trim(),
                                    Semester = this.textBoxSemester.Text.Trim(),
                                    XueDuan = this.textBoxStage.Text.Trim()
                                };
                                QuestionDatabase.SyncDocumentBookmarksWithInfo(document4, sqldata);
                            }
                        }
                    }
                    else
                    {
                        this.toolTip.Show("点击试卷下方文件加载试卷", this.treeViewPapers, 0x4b0);
                    }
                }
            }
            else if (this.treeViewPapers.SelectedNode != null)
            {
                // No document is open, so the file opens directly and the metadata boxes keep
                // whatever they held before.
                object fileName = this.treeViewPapers.SelectedNode.Name;
                object missing = Type.Missing;
                Document document5 = AddInHost.ThisAddIn.Application.Documents.Open(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                ListFormat format2 = document5.Content.ListFormat;
                missing = Type.Missing;
                format2.ConvertNumbersToText(ref missing);
                if (AddInHost.ThisAddIn.Application.ActiveWindow.View.ShowBookmarks)
                {
                    this.checkBox_显示标记.CheckState = CheckState.Checked;
                    this.checkBox_显示标记.Text = "显示标记    现有标记：" + AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks.Count.ToString() + "个";
                }
                else
                {
                    this.checkBox_显示标记.CheckState = CheckState.Unchecked;
                    this.checkBox_显示标记.Text = "显示标记";
                }
            }
        }

        /// <summary>
        /// Fills the boxes by regular expressions after clearing all five, so nothing carries over
        /// from the previous paper; later rules overwrite earlier ones. Trace for
        /// "2021学年海淀区高一上期末.docx": the single year match gives "2021", and the district rule takes
        /// "学年海淀区" (the run of wide characters up to its last 区). Grade becomes "高" and 上 sets
        /// semester "7000948". The digit rule then sets grade "17342", semester "7000949" and stage
        /// "2021".
        /// </summary>
        private void ParseFileNameInfo(string fileName)
        {
            this.textBoxYear.Text = "";
            this.textBoxDistrict.Text = "";
            this.textBoxGrade.Text = "";
            this.textBoxSemester.Text = "";
            this.textBoxStage.Text = "";
            // With exactly two years, such as "2020-2021", 上 picks the first and 下 the second. If
            // both are present, the 下 check runs last and wins. Three or more years leave the year
            // empty.
            if (Regex.Matches(fileName, @"(20)\d{2}").Count == 2)
            {
                if (Regex.IsMatch(fileName, "上"))
                {
                    this.textBoxYear.Text = Regex.Matches(fileName, @"(20)\d{2}")[0].Value;
                }
                if (Regex.IsMatch(fileName, "下"))
                {
                    this.textBoxYear.Text = Regex.Matches(fileName, @"(20)\d{2}")[1].Value;
                }
            }
            if (Regex.Matches(fileName, @"(20)\d{2}").Count == 1)
            {
                this.textBoxYear.Text = Regex.Match(fileName, @"(20)\d{2}").Value;
            }
            // [^\x00-\xff] matches any character above U+00FF, so ASCII and Latin-1 characters end
            // the run. Greedy matching then backs off to the last 区 or 市 inside that run.
            if (Regex.IsMatch(fileName, @"([^\x00-\xff]{1,})((区)|(市))"))
            {
                this.textBoxDistrict.Text = Regex.Match(fileName, @"([^\x00-\xff]{1,})((区)|(市))").Value;
            }
            if (Regex.IsMatch(fileName, "(高)"))
            {
                this.textBoxGrade.Text = Regex.Match(fileName, "(高)").Value;
            }
            if (Regex.IsMatch(fileName, "上"))
            {
                this.textBoxSemester.Text = "7000948";
            }
            if (Regex.IsMatch(fileName, "下"))
            {
                this.textBoxSemester.Text = "7000949";
            }
            // Matches the two non-digit characters directly before 统考, for example "期末统考".
            if (Regex.IsMatch(fileName, @"([^0-9]{2,2})(统考)"))
            {
                this.textBoxStage.Text = Regex.Match(fileName, @"([^0-9]{2,2})(统考)").Value;
            }
            // Any run of digits overrides the three results above. Every year match contains
            // digits, so this block always runs when a year was found, and the stage becomes the
            // first digit run in the name.
            if (Regex.IsMatch(fileName, @"(\d+)"))
            {
                this.textBoxGrade.Text = "17342";
                this.textBoxSemester.Text = "7000949";
                this.textBoxStage.Text = Regex.Match(fileName, @"(\d+)").Value;
            }
        }

        /// <summary>
        /// Shows or hides bookmarks in the active window and puts the current count in the label.
        /// With no document open it returns before touching Word, so the check box and Word's view
        /// can then disagree.
        /// </summary>
        private void checkBox_显示标记_CheckedChanged(object sender, EventArgs e)
        {
            if (AddInHost.ThisAddIn.Application.Documents.Count == 0)
            {
                return;
            }
            if (this.checkBox_显示标记.Checked)
            {
                AddInHost.ThisAddIn.Application.ActiveWindow.View.ShowBookmarks = true;
                this.checkBox_显示标记.Text = "显示标记    现有标记：" + AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks.Count.ToString() + "个";
            }
            else
            {
                AddInHost.ThisAddIn.Application.ActiveWindow.View.ShowBookmarks = false;
                this.checkBox_显示标记.Text = "显示标记";
            }
        }

        /// <summary>
        /// Tags the current selection as a question of the selected knowledge point. It adds a
        /// bookmark, saves, inserts a record through QuestionDatabase.InsertQuestion, and queues
        /// the question in listViewAnswers to await its answer. A selection lying wholly inside an
        /// existing bookmark is rejected without a message.
        /// </summary>
        private void buttonEnterKnowledgePoint_Click(object sender, EventArgs e)
        {
            if (!this.IsOutsideBookmarks(AddInHost.ThisAddIn.Application.Selection.Range))
            {
                return;
            }
            if (this.treeViewKnowledge.SelectedNode != null)
            {
                // Two tree shapes are told apart by whether the grandparent node's Name is "根节点".
                // FullPath is split on '\', TreeView's default separator. In this shape, part 1
                // becomes NianJi and part 2 becomes both the question type and the bookmark
                // prefix.
                if (this.treeViewKnowledge.SelectedNode.Parent?.Parent?.Name == "根节点")
                {
                    if (this.treeViewKnowledge.SelectedNode.Name == "知识点")
                    {
                        string[] strArray2 = this.treeViewKnowledge.SelectedNode.FullPath.Split(new char[] { '\\' });
                        // The bookmark name is prefix + "_" + point text. If that name already
                        // exists, a non-negative random number is appended (for example "T_P"
                        // becomes "T_P_123456"), so the new bookmark does not reuse an existing
                        // name.
                        if (AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks.Exists(strArray2[2] + "_" + this.treeViewKnowledge.SelectedNode.Text))
                        {
                            int num2 = this.random.Next();
                            this.curr_bookmark = (strArray2[2] + "_" + this.treeViewKnowledge.SelectedNode.Text) + "_" + num2.ToString();
                            // With Range left missing, Bookmarks.Add on Selection.Bookmarks marks
                            // the current selection.
                            Bookmarks bookmarks = AddInHost.ThisAddIn.Application.Selection.Bookmarks;
                            object range = Type.Missing;
                            bookmarks.Add(this.curr_bookmark, ref range);
                            // The document is saved before the database insert, so the bookmark is
                            // already on disk when the record naming it is written.
                            AddInHost.ThisAddIn.Application.ActiveDocument.Save();
                            sqldata sqldata5 = new sqldata {
                                FileName = AddInHost.ThisAddIn.Application.ActiveDocument.Name,
                                FileFullName = AddInHost.ThisAddIn.Application.ActiveDocument.FullName,
                                QuestionType = strArray2[2],
                                KnowledgePoint = this.treeViewKnowledge.SelectedNode.Text,
                                BookMark = this.curr_bookmark,
                                NianJi = strArray2[1],
                                Year = this.textBoxYear.Text.Trim(),
                                QuXian = this.textBoxDistrict.Text.Trim(),
                                Semester = this.textBoxSemester.Text.Trim(),
                                XueDuan = this.textBoxStage.Text.Trim()
                            };
                            // Replaces curr_data. The queued entry added below stores this record
                            // together with its bookmark name.
                            this.curr_data = sqldata5;
                            QuestionDatabase.InsertQuestion(sqldata5);
                        }
                        else
                        {
                            this.curr_bookmark = (strArray2[2] + "_" + this.treeViewKnowledge.SelectedNode.Text);
                            Bookmarks bookmarks = AddInHost.ThisAddIn.Application.Selection.Bookmarks;
                            object range = Type.Missing;
                            bookmarks.Add(this.curr_bookmark, ref range);
                            AddInHost.ThisAddIn.Application.ActiveDocument.Save();
                            sqldata sqldata7 = new sqldata {
                                FileName = AddInHost.ThisAddIn.Application.ActiveDocument.Name,
                                FileFullName = AddInHost.ThisAddIn.Application.ActiveDocument.FullName,
                                QuestionType = strArray2[2],
                                KnowledgePoint = this.treeViewKnowledge.SelectedNode.Text,
                                BookMark = this.curr_bookmark,
                                NianJi = strArray2[1],
                                Year = this.textBoxYear.Text.Trim(),
                                QuXian = this.textBoxDistrict.Text.Trim(),
                                Semester = this.textBoxSemester.Text.Trim(),
                                XueDuan = this.textBoxStage.Text.Trim()
                            };
                            this.curr_data = sqldata7;
                            QuestionDatabase.InsertQuestion(sqldata7);
                        }
                        // Refreshes the label so its count includes the new bookmark.
                        if (AddInHost.ThisAddIn.Application.ActiveWindow.View.ShowBookmarks)
                        {
                            this.checkBox_显示标记.CheckState = CheckState.Checked;
                            this.checkBox_显示标记.Text = "显示标记    现有标记：" + AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks.Count.ToString() + "个";
                        }
                        else
                        {
                            this.checkBox_显示标记.CheckState = CheckState.Unchecked;
                            this.checkBox_显示标记.Text = "显示标记";
                        }
                        this.toolTip.Show("知识点录入成功", this.buttonEnterKnowledgePoint, 0x4b0);
                        // The delete and reset buttons appear, but stay disabled until a pending
                        // row is clicked.
                        this.buttonAnswerDelete.Visible = true;
                        this.buttonAnswerReset.Visible = true;
                        this.buttonAnswerDelete.Enabled = false;
                        this.buttonAnswerReset.Enabled = false;
                        this.listViewAnswers.Visible = true;
                        // The bookmark name in the second column is the key that
                        // MatchesSelectedItem compares against listDaAn.
                        ListViewItem item2 = new ListViewItem {
                            Text = this.waitDaAn.ToString()
                        };
                        item2.SubItems.Add(this.curr_bookmark);
                        item2.SubItems.Add(AddInHost.ThisAddIn.Application.Selection.Range.Text);
                        this.listViewAnswers.Items.Add(item2);
                        this.listDaAn.Add(new ListViewDaAn(this.curr_data, this.curr_bookmark));
                        this.waitDaAn++;
                    }
                    else
                    {
                        this.toolTip.Show("选择知识点进行录入", this.buttonEnterKnowledgePoint, 0x4b0);
                    }
                }
                else if (this.treeViewKnowledge.SelectedNode.Name == "知识点")
                {
                    string[] strArray = this.treeViewKnowledge.SelectedNode.FullPath.Split(new char[] { '\\' });
                    if (AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks.Exists(strArray[5] + "_" + this.treeViewKnowledge.SelectedNode.Text))
                    {
                        int num3 = this.random.Next();
                        this.curr_bookmark = (strArray[5] + "_" + this.treeViewKnowledge.SelectedNode.Text) + "_" + num3.ToString();
                        Bookmarks bookmarks = AddInHost.ThisAddIn.Application.Selection.Bookmarks;
                        object range = Type.Missing;
                        bookmarks.Add(this.curr_bookmark, ref range);
                        AddInHost.ThisAddIn.Application.ActiveDocument.Save();
                        // Same record as in the shallow shape, plus Book, Zhang and Section taken
                        // from the path.
                        sqldata sqldata = new sqldata {
                            FileName = AddInHost.ThisAddIn.Application.ActiveDocument.Name,
                            FileFullName = AddInHost.ThisAddIn.Application.ActiveDocument.FullName,
                            QuestionType = strArray[5],
                            KnowledgePoint = this.treeViewKnowledge.SelectedNode.Text,
                            BookMark = this.curr_bookmark,
                            Book = strArray[2],
                            Zhang = strArray[3],
                            Section = strArray[4],
                            Year = this.textBoxYear.Text.Trim(),
                            QuXian = this.textBoxDistrict.Text.Trim(),
                            NianJi = strArray[1],
                            Semester = this.textBoxSemester.Text.Trim(),
                            XueDuan = this.textBoxStage.Text.Trim()
                        };
                        this.curr_data = sqldata;
                        QuestionDatabase.InsertQuestion(sqldata);
                    }
                    else
                    {
                        this.curr_bookmark = (strArray[5] + "_" + this.treeViewKnowledge.SelectedNode.Text);
                        Bookmarks bookmarks = AddInHost.ThisAddIn.Application.Selection.Bookmarks;
                        object range = Type.Missing;
                        bookmarks.Add(this.curr_bookmark, ref range);
                        AddInHost.ThisAddIn.Application.ActiveDocument.Save();
                        sqldata sqldata3 = new sqldata {
                            FileName = AddInHost.ThisAddIn.Application.ActiveDocument.Name,
                            FileFullName = AddInHost.ThisAddIn.Application.ActiveDocument.FullName,
                            QuestionType = strArray[5],
                            KnowledgePoint = this.treeViewKnowledge.SelectedNode.Text,
                            BookMark = this.curr_bookmark,
                            Book = strArray[2],
                            Zhang = strArray[3],
                            Section = strArray[4],
                            Year = this.textBoxYear.Text.Trim(),
                            QuXian = this.textBoxDistrict.Text.Trim(),
                            NianJi = strArray[1],
                            Semester = this.textBoxSemester.Text.Trim(),
                            XueDuan = this.textBoxStage.Text.Trim()
                        };
                        this.curr_data = sqldata3;
                        QuestionDatabase.InsertQuestion(sqldata3);
                    }
                    if (AddInHost.ThisAddIn.Application.ActiveWindow.View.ShowBookmarks)
                    {
                        this.checkBox_显示标记.CheckState = CheckState.Checked;
                        this.checkBox_显示标记.Text = "显示标记    现有标记：" + AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks.Count.ToString() + "个";
                    }
                    else
                    {
                        this.checkBox_显示标记.CheckState = CheckState.Unchecked;
                        this.checkBox_显示标记.Text = "显示标记";
                    }
                    this.toolTip.Show("知识点录入成功", this.buttonEnterKnowledgePoint, 0x4b0);
                    this.buttonAnswerDelete.Visible = true;
                    this.buttonAnswerReset.Visible = true;
                    this.buttonAnswerDelete.Enabled = false;
                    this.buttonAnswerReset.Enabled = false;
                    this.listViewAnswers.Visible = true;
                    ListViewItem item = new ListViewItem {
                        Text = this.waitDaAn.ToString()
                    };
                    item.SubItems.Add(this.curr_bookmark);
                    item.SubItems.Add(AddInHost.ThisAddIn.Application.Selection.Range.Text);
                    this.listViewAnswers.Items.Add(item);
                    this.listDaAn.Add(new ListViewDaAn(this.curr_data, this.curr_bookmark));
                    this.waitDaAn++;
                }
                else
                {
                    this.toolTip.Show("选择知识点进行录入", this.buttonEnterKnowledgePoint, 0x4b0);
                }
            }
            else
            {
                this.toolTip.Show("请先选择要录入的知识点", this.buttonEnterKnowledgePoint, 0x4b0);
            }
        }

        /// <summary>
        /// Returns false when the range lies wholly inside any bookmark of the active document,
        /// using inclusive bounds. A caret exactly at a bookmark's start or end therefore counts as
        /// inside, while a range that only partly overlaps counts as outside.
        /// </summary>
        private bool IsOutsideBookmarks(Microsoft.Office.Interop.Word.Range range)
        {
            foreach (Bookmark bookmark in AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks)
            {
                if ((range.Start >= bookmark.Start) && (range.End <= bookmark.End))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Rejects a selection inside an "_Answer" bookmark, or an empty selection, each with a
        /// tooltip. Both checks sit inside the loop over bookmarks, so in a document without
        /// bookmarks every range passes, even an empty one.
        /// </summary>
        private bool CanAddAnswer(Microsoft.Office.Interop.Word.Range range)
        {
            foreach (Bookmark bookmark in AddInHost.ThisAddIn.Application.ActiveDocument.Bookmarks)
            {
                if (((range.Start >= bookmark.Start) && (range.End <= bookmark.End)) && bookmark.Name.Contains("_Answer"))
                {
                    this.toolTip.Show("这是一个答案标签，不允许再次录入答案标签", this.buttonEnterAnswer, 0x4b0);
                    return false;
                }
                if ((range.End - range.Start) == 0)
                {
                    this.toolTip.Show("未选中任何内容", this.buttonEnterAnswer, 0x4b0);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Predicate for List.Find. An entry matches when its bookmark name equals the second
        /// column of selectedItem.
        /// </summary>
        private bool MatchesSelectedItem(ListViewDaAn entry) => 
            entry.curr_bookmark == this.selectedItem.SubItems[1].Text;

        /// <summary>
        /// Marks the current selection as the answer to curr_bookmark, for example
        /// "T_P_123456_Answer". It saves the document and passes curr_data and the question's
        /// bookmark name to InsertBookmark, then drops the row from both lists. It needs
        /// selectedItem and selectedAnswer from listViewAnswers_MouseDown, the only place this
        /// button is enabled.
        /// </summary>
        private void buttonEnterAnswer_Click(object sender, EventArgs e)
        {
            if (this.IsOutsideBookmarks(AddInHost.ThisAddIn.Application.Selection.Range))
            {
                if (this.CanAddAnswer(AddInHost.ThisAddIn.Application.Selection.Range))
                {
                    Bookmarks bookmarks = AddInHost.ThisAddIn.Application.Selection.Bookmarks;
                    object range = Type.Missing;
                    bookmarks.Add(this.curr_bookmark + "_Answer", ref range);
                    AddInHost.ThisAddIn.Application.ActiveDocument.Save();
                    QuestionDatabase.InsertBookmark(this.curr_data, this.curr_bookmark);
                    this.toolTip.Show("参考答案录入成功", this.buttonEnterAnswer, 0x4b0);
                    this.buttonEnterAnswer.Enabled = false;
                    this.buttonEnterAnswer.BackColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
                    this.selectedItem.Remove();
                    this.listDaAn.Remove(this.selectedAnswer);
                    // Once the last pending row is gone, the list hides and knowledge-point entry
                    // comes back in green (0x99cc99).
                    if (this.listViewAnswers.Items.Count == 0x0)
                    {
                        this.buttonAnswerDelete.Visible = false;
                        this.buttonAnswerReset.Visible = false;
                        this.listViewAnswers.Visible = false;
                        this.buttonEnterKnowledgePoint.Enabled = true;
                        this.buttonEnterKnowledgePoint.BackColor = Color.FromArgb(0x99, 0xcc, 0x99);
                    }
                }
            }
            else
            {
                // Selections inside an existing bookmark end up here, including selections inside
                // the question's own bookmark.
                this.toolTip.Show("请在录入完答案后进行此操作", this.buttonEnterAnswer, 0x4b0);
            }
        }

        /// <summary>
        /// Clicking a pending row makes its question current by loading curr_bookmark and curr_data
        /// from the matching listDaAn entry. It then enters answer mode: the answer button is
        /// enabled in red (0xff8080) and knowledge-point entry is disabled.
        /// </summary>
        private void listViewAnswers_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem clickedItem = this.listViewAnswers.GetItemAt(e.X, e.Y);
            if (clickedItem == null)
            {
                return;
            }
            this.selectedItem = clickedItem;
            // List.Find returns default(ListViewDaAn) when nothing matches. Its curr_bookmark is
            // then null, so the check below fails and the state stays unchanged.
            this.selectedAnswer = this.listDaAn.Find(new Predicate<ListViewDaAn>(this.MatchesSelectedItem));
            if (this.selectedAnswer.curr_bookmark == this.selectedItem.SubItems[1].Text)
            {
                this.curr_bookmark = this.selectedAnswer.curr_bookmark;
                this.curr_data = this.selectedAnswer.curr_data;
                this.buttonEnterAnswer.Enabled = true;
                this.buttonEnterAnswer.BackColor = Color.FromArgb(0xff, 0x80, 0x80);
                this.buttonEnterKnowledgePoint.Enabled = false;
                this.buttonEnterKnowledgePoint.BackColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
                this.buttonAnswerDelete.Enabled = true;
                this.buttonAnswerReset.Enabled = true;
                this.toolTip.Show("参考答案录入中", this.buttonEnterAnswer, 0x4b0);
            }
        }

        /// <summary>
        /// Drops the selected pending question from both lists only; nothing in Word or the
        /// database changes here.
        /// </summary>
        private void buttonAnswerDelete_Click(object sender, EventArgs e)
        {
            this.selectedItem.Remove();
            this.listDaAn.Remove(this.selectedAnswer);
            this.buttonAnswerDelete.Enabled = false;
            this.buttonAnswerReset.Enabled = false;
            this.buttonEnterAnswer.Enabled = false;
            this.buttonEnterAnswer.BackColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            if (this.listViewAnswers.Items.Count == 0x0)
            {
                this.buttonAnswerDelete.Visible = false;
                this.buttonAnswerReset.Visible = false;
                this.listViewAnswers.Visible = false;
                this.buttonEnterKnowledgePoint.Enabled = true;
                this.buttonEnterKnowledgePoint.BackColor = Color.FromArgb(0x99, 0xcc, 0x99);
            }
        }

        /// <summary>
        /// Empties both lists at once and leaves answer mode. waitDaAn keeps counting from where it
        /// was.
        /// </summary>
        private void buttonAnswerReset_Click(object sender, EventArgs e)
        {
            this.listViewAnswers.Items.Clear();
            this.listDaAn.Clear();
            this.buttonAnswerDelete.Visible = false;
            this.buttonAnswerReset.Visible = false;
            this.listViewAnswers.Visible = false;
            this.buttonEnterKnowledgePoint.Enabled = true;
            this.buttonEnterKnowledgePoint.BackColor = Color.FromArgb(0x99, 0xcc, 0x99);
            this.buttonEnterAnswer.Enabled = false;
            this.buttonEnterAnswer.BackColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
        }

        /// <summary>
        /// Disposing components also disposes toolTip, which was created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// listViewAnswers has the same location and size as treeViewPapers and is added to
        /// Controls earlier, so while visible it covers the paper tree. The text box defaults set
        /// here are cleared by UCSmartMark_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.treeViewKnowledge = new TreeView();
            this.treeViewPapers = new TreeView();
            this.groupBoxKnowledgeTree = new GroupBox();
            this.buttonDeleteGroup = new Button();
            this.buttonNewGroup = new Button();
            this.buttonNewPoint = new Button();
            this.buttonDeletePoint = new Button();
            this.checkBoxManage = new CheckBox();
            this.buttonSave = new Button();
            this.buttonEnterKnowledgePoint = new Button();
            this.buttonEnterAnswer = new Button();
            this.checkBox_显示标记 = new CheckBox();
            this.labelConnectedFile = new Label();
            this.toolTip = new ToolTip(this.components);
            this.labelYear = new Label();
            this.labelDistrict = new Label();
            this.textBoxYear = new TextBox();
            this.textBoxDistrict = new TextBox();
            this.textBoxGrade = new TextBox();
            this.textBoxSemester = new TextBox();
            this.labelGrade = new Label();
            this.labelSemester = new Label();
            this.labelStage = new Label();
            this.textBoxStage = new TextBox();
            this.listViewAnswers = new ListView();
            this.buttonAnswerDelete = new Button();
            this.buttonAnswerReset = new Button();
            this.groupBoxKnowledgeTree.SuspendLayout();
            base.SuspendLayout();
            this.treeViewKnowledge.BackColor = Color.FromArgb(0xff, 0xcc, 0x99);
            this.treeViewKnowledge.Location = new Point(11, 11);
            this.treeViewKnowledge.Name = "treeView1";
            this.treeViewKnowledge.Size = new Size(208, 0x11d);
            this.treeViewKnowledge.TabIndex = 0;
            this.treeViewPapers.BackColor = Color.FromArgb(0xff, 0xcc, 0x99);
            this.treeViewPapers.Location = new Point(11, 0x157);
            this.treeViewPapers.Name = "试卷";
            this.treeViewPapers.Size = new Size(0x135, 0x11d);
            this.treeViewPapers.TabIndex = 1;
            this.treeViewPapers.MouseDown += new MouseEventHandler(this.treeViewPapers_MouseDown);
            this.groupBoxKnowledgeTree.BackColor = Color.FromArgb(0xff, 0xcc, 0x99);
            this.groupBoxKnowledgeTree.Controls.Add(this.buttonDeleteGroup);
            this.groupBoxKnowledgeTree.Controls.Add(this.buttonNewGroup);
            this.groupBoxKnowledgeTree.Controls.Add(this.buttonNewPoint);
            this.groupBoxKnowledgeTree.Controls.Add(this.buttonDeletePoint);
            this.groupBoxKnowledgeTree.Controls.Add(this.checkBoxManage);
            this.groupBoxKnowledgeTree.Controls.Add(this.buttonSave);
            this.groupBoxKnowledgeTree.Location = new Point(0xe3, 11);
            this.groupBoxKnowledgeTree.Name = "groupBox_知识点树";
            this.groupBoxKnowledgeTree.Size = new Size(0x5d, 0xbf);
            this.groupBoxKnowledgeTree.TabIndex = 2;
            this.groupBoxKnowledgeTree.TabStop = false;
            this.groupBoxKnowledgeTree.Text = "知识点管理";
            this.buttonDeleteGroup.BackColor = Color.FromArgb(0x99, 0xcc, 0x99);
            this.buttonDeleteGroup.Location = new Point(0x10, 0x2e);
            this.buttonDeleteGroup.Name = "button_删除组";
            this.buttonDeleteGroup.Size = new Size(0x42, 0x1a);
            this.buttonDeleteGroup.TabIndex = 7;
            this.buttonDeleteGroup.Text = "删除组";
            this.buttonDeleteGroup.UseVisualStyleBackColor = false;
            this.buttonDeleteGroup.Click += new EventHandler(this.buttonDeleteGroup_Click);
            this.buttonNewGroup.BackColor = Color.FromArgb(0x99, 0xcc, 0x99);
            this.buttonNewGroup.Location = new Point(0x10, 20);
            this.buttonNewGroup.Name = "button_新建组";
            this.buttonNewGroup.Size = new Size(0x42, 0x1a);
            this.buttonNewGroup.TabIndex = 8;
            this.buttonNewGroup.Text = "新建组";
            this.buttonNewGroup.UseVisualStyleBackColor = false;
            this.buttonNewGroup.Click += new EventHandler(this.buttonNewGroup_Click);
            this.buttonNewPoint.BackColor = Color.FromArgb(0x99, 0xcc, 0x99);
            this.buttonNewPoint.Location = new Point(0x10, 0x48);
            this.buttonNewPoint.Name = "button_新建子点";
            this.buttonNewPoint.Size = new Size(0x42, 0x1a);
            this.buttonNewPoint.TabIndex = 9;
            this.buttonNewPoint.Text = "新建子点";
            this.buttonNewPoint.UseVisualStyleBackColor = false;
            this.buttonNewPoint.Click += new EventHandler(this.buttonNewPoint_Click);
            this.buttonDeletePoint.BackColor = Color.FromArgb(0x99, 0xcc, 0x99);
            this.buttonDeletePoint.Location = new Point(0x10, 0x62);
            this.buttonDeletePoint.Name = "button_删除点";
            this.buttonDeletePoint.Size = new Size(0x42, 0x1a);
            this.buttonDeletePoint.TabIndex = 10;
            this.buttonDeletePoint.Text = "删除点";
            this.buttonDeletePoint.UseVisualStyleBackColor = false;
            this.buttonDeletePoint.Click += new EventHandler(this.buttonDeletePoint_Click);
            this.checkBoxManage.AutoSize = true;
            this.checkBoxManage.Location = new Point(0x10, 0x9c);
            this.checkBoxManage.Name = "checkBox_管理";
            this.checkBoxManage.Size = new Size(0x30, 0x10);
            this.checkBoxManage.TabIndex = 12;
            this.checkBoxManage.Text = "管理";
            this.checkBoxManage.UseVisualStyleBackColor = true;
            this.checkBoxManage.CheckedChanged += new EventHandler(this.checkBoxManage_CheckedChanged);
            this.buttonSave.BackColor = Color.FromArgb(0x99, 0xcc, 0x99);
            this.buttonSave.Location = new Point(0x10, 0x7c);
            this.buttonSave.Name = "button_保存";
            this.buttonSave.Size = new Size(0x42, 0x1a);
            this.buttonSave.TabIndex = 11;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.buttonEnterKnowledgePoint.BackColor = Color.FromArgb(0x99, 0xcc, 0x99);
            this.buttonEnterKnowledgePoint.Font = new Font("幼圆", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.buttonEnterKnowledgePoint.ForeColor = Color.Black;
            this.buttonEnterKnowledgePoint.Location = new Point(0xe3, 190);
            this.buttonEnterKnowledgePoint.Name = "button_录入知识点";
            this.buttonEnterKnowledgePoint.Size = new Size(0x5d, 50);
            this.buttonEnterKnowledgePoint.TabIndex = 9;
            this.buttonEnterKnowledgePoint.Text = "知识点\r\n录入";
            this.buttonEnterKnowledgePoint.UseVisualStyleBackColor = false;
            this.buttonEnterKnowledgePoint.Click += new EventHandler(this.buttonEnterKnowledgePoint_Click);
            this.buttonEnterAnswer.BackColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.buttonEnterAnswer.Font = new Font("幼圆", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.buttonEnterAnswer.Location = new Point(0xe3, 0xf6);
            this.buttonEnterAnswer.Name = "button_录入答案";
            this.buttonEnterAnswer.Size = new Size(0x5d, 50);
            this.buttonEnterAnswer.TabIndex = 14;
            this.buttonEnterAnswer.Text = "参考答案\r\n录入";
            this.buttonEnterAnswer.UseVisualStyleBackColor = false;
            this.buttonEnterAnswer.Click += new EventHandler(this.buttonEnterAnswer_Click);
            this.checkBox_显示标记.AutoSize = true;
            this.checkBox_显示标记.Location = new Point(11, 630);
            this.checkBox_显示标记.Name = "checkBox_显示标记";
            this.checkBox_显示标记.Size = new Size(72, 0x10);
            this.checkBox_显示标记.TabIndex = 15;
            this.checkBox_显示标记.Text = "显示标记";
            this.checkBox_显示标记.UseVisualStyleBackColor = true;
            this.checkBox_显示标记.CheckedChanged += new EventHandler(this.checkBox_显示标记_CheckedChanged);
            this.labelConnectedFile.BackColor = Color.FromArgb(0x99, 0xcc, 0x99);
            this.labelConnectedFile.BorderStyle = BorderStyle.Fixed3D;
            this.labelConnectedFile.Location = new Point(11, 0x2ae);
            this.labelConnectedFile.Margin = new Padding(5, 0, 3, 0);
            this.labelConnectedFile.Name = "LabelWProcessing";
            this.labelConnectedFile.Padding = new Padding(5, 5, 0, 0);
            this.labelConnectedFile.Size = new Size(0x135, 0x5e);
            this.labelConnectedFile.TabIndex = 16;
            this.labelConnectedFile.Text = "连接文件：";
            this.labelYear.AutoSize = true;
            this.labelYear.Location = new Point(12, 0x12d);
            this.labelYear.Name = "label3";
            this.labelYear.Size = new Size(0x1d, 12);
            this.labelYear.TabIndex = 0x12;
            this.labelYear.Text = "年份";
            this.labelDistrict.AutoSize = true;
            this.labelDistrict.Location = new Point(0x47, 0x12d);
            this.labelDistrict.Name = "label4";
            this.labelDistrict.Size = new Size(0x1d, 12);
            this.labelDistrict.TabIndex = 0x14;
            this.labelDistrict.Text = "区县";
            this.textBoxYear.Location = new Point(11, 0x13b);
            this.textBoxYear.Name = "textBox_年份";
            this.textBoxYear.Size = new Size(30, 0x15);
            this.textBoxYear.TabIndex = 0x15;
            this.textBoxYear.Text = "";
            this.textBoxDistrict.Location = new Point(70, 0x13b);
            this.textBoxDistrict.Name = "textBox_区县";
            this.textBoxDistrict.Size = new Size(0x2a, 0x15);
            this.textBoxDistrict.TabIndex = 0x15;
            this.textBoxDistrict.Text = "";
            this.textBoxGrade.Location = new Point(0x8b, 0x13b);
            this.textBoxGrade.Name = "textBox_年级";
            this.textBoxGrade.Size = new Size(0x25, 0x15);
            this.textBoxGrade.TabIndex = 0x15;
            this.textBoxGrade.Text = "17342";
            this.textBoxSemester.Location = new Point(0xcd, 0x13b);
            this.textBoxSemester.Name = "textBox_学期";
            this.textBoxSemester.Size = new Size(0x2c, 0x15);
            this.textBoxSemester.TabIndex = 0x15;
            this.textBoxSemester.Text = "7000948";
            this.labelGrade.AutoSize = true;
            this.labelGrade.Location = new Point(0x8b, 0x12d);
            this.labelGrade.Name = "label5";
            this.labelGrade.Size = new Size(0x1d, 12);
            this.labelGrade.TabIndex = 20;
            this.labelGrade.Text = "年级";
            this.labelSemester.AutoSize = true;
            this.labelSemester.Location = new Point(0xce, 0x12d);
            this.labelSemester.Name = "label6";
            this.labelSemester.Size = new Size(0x1d, 12);
            this.labelSemester.TabIndex = 20;
            this.labelSemester.Text = "学期";
            this.labelStage.AutoSize = true;
            this.labelStage.Location = new Point(0x116, 0x12d);
            this.labelStage.Name = "label7";
            this.labelStage.Size = new Size(0x1d, 12);
            this.labelStage.TabIndex = 20;
            this.labelStage.Text = "学段";
            this.textBoxStage.Location = new Point(0x116, 0x13b);
            this.textBoxStage.Name = "textBox_学段";
            this.textBoxStage.Size = new Size(0x25, 0x15);
            this.textBoxStage.TabIndex = 0x15;
            this.textBoxStage.Text = "统考";
            this.listViewAnswers.BackColor = Color.FromArgb(0xff, 0xcc, 0x99);
            this.listViewAnswers.FullRowSelect = true;
            this.listViewAnswers.GridLines = true;
            this.listViewAnswers.HideSelection = false;
            this.listViewAnswers.Location = new Point(11, 0x157);
            this.listViewAnswers.MultiSelect = false;
            this.listViewAnswers.Name = "listView_作答列表";
            this.listViewAnswers.Size = new Size(0x135, 0x11d);
            this.listViewAnswers.TabIndex = 0x16;
            this.listViewAnswers.UseCompatibleStateImageBehavior = false;
            this.listViewAnswers.View = View.Details;
            this.listViewAnswers.MouseDown += new MouseEventHandler(this.listViewAnswers_MouseDown);
            this.buttonAnswerDelete.Location = new Point(0x76, 0x27a);
            this.buttonAnswerDelete.Name = "button_AnswerDelete";
            this.buttonAnswerDelete.Size = new Size(0x5f, 0x17);
            this.buttonAnswerDelete.TabIndex = 0x17;
            this.buttonAnswerDelete.Text = "取消录入";
            this.buttonAnswerDelete.UseVisualStyleBackColor = true;
            this.buttonAnswerDelete.Click += new EventHandler(this.buttonAnswerDelete_Click);
            this.buttonAnswerReset.Location = new Point(0xe1, 0x27a);
            this.buttonAnswerReset.Name = "button_AnswerReset";
            this.buttonAnswerReset.Size = new Size(0x5f, 0x17);
            this.buttonAnswerReset.TabIndex = 0x17;
            this.buttonAnswerReset.Text = "全部清空";
            this.buttonAnswerReset.UseVisualStyleBackColor = true;
            this.buttonAnswerReset.Click += new EventHandler(this.buttonAnswerReset_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xff, 0xff, 0x99);
            base.Controls.Add(this.buttonAnswerReset);
            base.Controls.Add(this.buttonAnswerDelete);
            base.Controls.Add(this.listViewAnswers);
            base.Controls.Add(this.textBoxStage);
            base.Controls.Add(this.textBoxSemester);
            base.Controls.Add(this.textBoxGrade);
            base.Controls.Add(this.textBoxDistrict);
            base.Controls.Add(this.labelStage);
            base.Controls.Add(this.textBoxYear);
            base.Controls.Add(this.labelSemester);
            base.Controls.Add(this.labelGrade);
            base.Controls.Add(this.labelDistrict);
            base.Controls.Add(this.labelYear);
            base.Controls.Add(this.labelConnectedFile);
            base.Controls.Add(this.checkBox_显示标记);
            base.Controls.Add(this.buttonEnterAnswer);
            base.Controls.Add(this.buttonEnterKnowledgePoint);
            base.Controls.Add(this.groupBoxKnowledgeTree);
            base.Controls.Add(this.treeViewPapers);
            base.Controls.Add(this.treeViewKnowledge);
            base.Name = "智能眼";
            base.Size = new Size(330, 0x32e);
            base.Load += new EventHandler(this.UCSmartMark_Load);
            this.groupBoxKnowledgeTree.ResumeLayout(false);
            this.groupBoxKnowledgeTree.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Pairs a queued question's record with its bookmark name. Because this is a struct,
        /// listDaAn.Remove finds an entry through ValueType.Equals, comparing field by field.
        /// </summary>
        public struct ListViewDaAn
        {
            public string curr_bookmark;
            public sqldata curr_data;
            public ListViewDaAn(sqldata curr_data, string curr_bookmark)
            {
                this.curr_data = curr_data;
                this.curr_bookmark = curr_bookmark;
            }
        }
    }
}
