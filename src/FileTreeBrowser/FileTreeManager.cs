/*
 * Keeps a WinForms TreeView in step with either an XML file or a folder on disk. The constructor
 * stores the view and path, first creating the file with a lookup-string body if it does not
 * exist. LoadTreeFromXml turns the file's elements into nodes, and SaveTreeToFile writes the
 * view's nodes back as escaped XML text built in the shared xmlBuilder. BuildDirectoryTree instead
 * reads the stored path as a folder and mirrors its files and subfolders. The static
 * EnsureUserTreeFile creates a folder and file under the ribbon's user configuration path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml;
using Word = Microsoft.Office.Interop.Word;
using System.Windows.Forms;
using System.IO;
using System.Reflection;  //利用反射に使用
using Microsoft.Office.Tools.Word;


namespace FileTreeBrowser
{
    class FileTreeManager
    {
        /// <summary>
        /// Reused across saves; SaveTreeToFile clears it before appending, so no text carries over
        /// from an earlier save.
        /// </summary>
        StringBuilder xmlBuilder;
        
        /// <summary>
        /// Holds only the fragment last produced by BuildNodeXml; SaveTreeToFile and AddXmlData
        /// overwrite it for each node.
        /// </summary>
        string nodeXml;
        /// <summary>
        /// Read as a file by LoadTreeFromXml and SaveTreeToFile, but as a folder by
        /// BuildDirectoryTree.
        /// </summary>
        string filePath;
        TreeView treeView;
        public string GetFilePath()
        {
            return filePath;
        }
        public void SetFilePath(string path)
        {
            filePath = path;
        }
        public TreeView GetTreeView()
        {
            return treeView;
        }
        public void SetTreeView(TreeView view)
        {
            treeView = view;
        }

        public FileTreeManager(TreeView treeView,string szFilePath)
        {
            #region クラス初期化
            xmlBuilder = new StringBuilder();
            nodeXml = "";

            SetTreeView(treeView);

            // A missing file is created here with the same starting body as EnsureUserTreeFile
            // uses, so a later LoadTreeFromXml has a file to read.
            if (!System.IO.File.Exists(szFilePath))
            {
                StringBuilder DummyXMLtxt = new StringBuilder(StringTables.StringLookup.kePZsLRkOn(1976));

                System.IO.FileStream fs2 = System.IO.File.Create(szFilePath);
                System.IO.StreamWriter sw2 = new System.IO.StreamWriter(fs2, System.Text.Encoding.UTF8);
                sw2.Write(DummyXMLtxt.ToString());
                sw2.Flush();
                sw2.Close();
                fs2.Close();

                SetFilePath(szFilePath);

            }
            else
            {
                SetFilePath(szFilePath);
            }


            #endregion

        }


        /// <summary>
        /// New nodes are added to whatever the view already holds; it does not clear them first.
        /// </summary>
        public void LoadTreeFromXml()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(GetFilePath());

            TreeView treeView = GetTreeView();
            XmlNode rootNode = xmlDoc.DocumentElement;

            // The root element itself gets no node; its children become the view's top-level
            // nodes.
            AddTreeNodeFromXmlNode(rootNode, treeView.Nodes);
            GetTreeView().ExpandAll();

        }

        /// <summary>
        /// Walks depth first. Every child must be an element carrying both looked-up attributes, or
        /// the cast or the .Value access throws.
        /// </summary>
        private void AddTreeNodeFromXmlNode(XmlNode xmlnode, TreeNodeCollection parentnode)
        {
            XmlNodeList nodelist = xmlnode.ChildNodes;

            foreach (XmlNode node in nodelist)
            {
                XmlElement chelement = (XmlElement)node;
                TreeNode tn = new TreeNode();
                // Name and Text come from two attributes, and BuildNodeXml writes Name then Text,
                // so a save followed by a load keeps both.
                tn.Name = node.Attributes[StringTables.StringLookup.kePZsLRkOn(20550)].Value;
                tn.Text = node.Attributes[StringTables.StringLookup.kePZsLRkOn(20562)].Value;
                parentnode.Add(tn);

                AddTreeNodeFromXmlNode(node, tn.Nodes);
            }
        }


        /// <summary>
        /// Adds one root node holding the folder's contents. The empty-folder branch differs only
        /// in its Text, which wraps the path in lookup strings; FolderToTree adds nothing there
        /// because the folder is empty.
        /// </summary>
        public void BuildDirectoryTree()
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(GetFilePath());

            if (di.GetFiles().Length == 0 && di.GetDirectories().Length == 0)
            {
                TreeNode emptyNode = new TreeNode();
                emptyNode.Name = StringTables.StringLookup.kePZsLRkOn(20574);
                emptyNode.Text = StringTables.StringLookup.kePZsLRkOn(20588) + GetFilePath() + StringTables.StringLookup.kePZsLRkOn(20616);

                // サブディレクトリも見る場合はここを再帰させる
                FolderToTree(emptyNode, di);

                GetTreeView().Nodes.Add(emptyNode);
                GetTreeView().ExpandAll();

            }
            else
            {
                TreeNode tn = new TreeNode();
                tn.Name = StringTables.StringLookup.kePZsLRkOn(20574);
                tn.Text = StringTables.StringLookup.kePZsLRkOn(20574);

                // サブディレクトリも見る場合はここを再帰させる
                FolderToTree(tn, di);

                GetTreeView().Nodes.Add(tn);
                GetTreeView().ExpandAll();
            }

        }



        /// <summary>
        /// Files are added before subfolders at each level, then each subfolder recurses. File
        /// nodes take the full path as Name, while folder nodes take only the bare name.
        /// </summary>
        private void FolderToTree(TreeNode treeNode, DirectoryInfo dInfo)
        {
            System.IO.FileInfo[] fileInfo = dInfo.GetFiles();
            foreach (System.IO.FileInfo drInfo in fileInfo)
            {

                // Skips any file whose name contains this lookup substring.
                if (drInfo.Name.Contains(StringTables.StringLookup.kePZsLRkOn(20622)))
                {
                    continue;
                }

                TreeNode fileNode = new TreeNode();
                fileNode.Name = drInfo.FullName;
                fileNode.Text = drInfo.Name;

                treeNode.Nodes.Add(fileNode);
            }

            DirectoryInfo[] dirInfo = dInfo.GetDirectories();
            foreach (DirectoryInfo drInfo in dirInfo)
            {

                TreeNode childNode = new TreeNode();
                childNode.Name = drInfo.Name;
                childNode.Text = drInfo.Name;

                treeNode.Nodes.Add(childNode);
                FolderToTree(childNode, drInfo);
            }

        }

        /// <summary>
        /// Writes two header strings and then, for each top-level node, its opening fragment, its
        /// descendants and a closing fragment, followed by a footer. FileMode.Create replaces the
        /// old contents. Any exception makes it return false instead of throwing.
        /// </summary>
        public bool SaveTreeToFile()
        {

            try
            {
                xmlBuilder.Clear();
                xmlBuilder.Append(StringTables.StringLookup.kePZsLRkOn(20630));
                xmlBuilder.Append(StringTables.StringLookup.kePZsLRkOn(20710));

                foreach (TreeNode treeNode in GetTreeView().Nodes)
                {
                    nodeXml = BuildNodeXml(treeNode);

                    xmlBuilder.Append(nodeXml);
                    AddXmlData(treeNode, xmlBuilder);
                    xmlBuilder.Append(StringTables.StringLookup.kePZsLRkOn(20726));
                }

                xmlBuilder.Append(StringTables.StringLookup.kePZsLRkOn(20744));
                //-------------------------------------------------------
                var fs = new FileStream(GetFilePath(), FileMode.Create);
                var sw = new StreamWriter(fs, Encoding.UTF8);
                sw.Write(xmlBuilder.ToString());
                sw.Flush();
                sw.Close();
                fs.Close();
                //-------------------------------------------------------

                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }


        string BuildNodeXml(TreeNode treeNode)
        {

            // SecurityElement.Escape turns <, >, &, " and ' into entities, so such characters in a
            // name or label do not break the markup.
            string text = StringTables.StringLookup.kePZsLRkOn(20762) + System.Security.SecurityElement.Escape(treeNode.Name) + StringTables.StringLookup.kePZsLRkOn(20790) + System.Security.SecurityElement.Escape(treeNode.Text) + StringTables.StringLookup.kePZsLRkOn(20810);
            return text;
        }


        /// <summary>
        /// Each child's closing fragment is appended only after its own children, so the XML
        /// nesting matches the tree. The Count check only skips a call that would add nothing.
        /// </summary>
        void AddXmlData(TreeNode parentnode, StringBuilder stringBuilder)
        {

            IEnumerator enumerator = parentnode.Nodes.GetEnumerator();

            while (enumerator.MoveNext())
            {
                TreeNode node = (TreeNode)enumerator.Current;
                nodeXml = BuildNodeXml(node);

                stringBuilder.Append(nodeXml);

                if (node.Nodes.Count > 0)
                {
                    AddXmlData(node, stringBuilder);
                }

                stringBuilder.Append(StringTables.StringLookup.kePZsLRkOn(20726));
            }
        }




        /// <summary>
        /// Creates the folder first and then the file, because File.Create needs the folder to
        /// exist. The catch rethrows, so a folder error reaches the caller unchanged.
        /// </summary>
        public static void EnsureUserTreeFile()
        {

            var ConfigNode = AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox;
            string folderPath = ConfigNode.UserConfign2 + StringTables.StringLookup.kePZsLRkOn(20820);
            if (!Directory.Exists(folderPath))
            {
                try
                {
                    Directory.CreateDirectory(folderPath);
                }
                catch (Exception)
                {
                    throw;
                }
            }

            //ファイルがなければ作成
            if (!System.IO.File.Exists(folderPath + StringTables.StringLookup.kePZsLRkOn(20832)))
            {
                StringBuilder DummyXMLtxt = new StringBuilder(StringTables.StringLookup.kePZsLRkOn(1976));

                // No separator is added here, so the folder string and the looked-up name alone
                // form the file path.
                System.IO.FileStream fs2 = System.IO.File.Create(folderPath + StringTables.StringLookup.kePZsLRkOn(20832));
                System.IO.StreamWriter sw2 = new System.IO.StreamWriter(fs2, System.Text.Encoding.UTF8);
                sw2.Write(DummyXMLtxt.ToString());
                sw2.Flush();
                sw2.Close();
                fs2.Close();

            }
        }


    }
}
