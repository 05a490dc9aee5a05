/*
 * Stores question records in a local SQLite file and keeps them in step with the bookmarks of a
 * Word document. EnsureDatabase creates the folder, the file and its schema. Each insert, query
 * and delete opens a fresh connection in the static connection field, runs one concatenated
 * statement, and closes it. The two sync methods compare stored bookmark names for a document with
 * its bookmarks, insert new ones, record malformed ones through InsertBookmark and delete stale
 * ones. QueryQuestions and LoadBookmarksForFile clear and return the same static list, so a later
 * call empties a list an earlier caller still holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using Microsoft.Office.Interop.Word;
namespace QuestionBank
{
    class QuestionDatabase
    {
        /// <summary>
        /// Both paths are built once, when the class is first used, from the ribbon's UserConfign2
        /// value; changing UserConfign2 afterwards does not move the database.
        /// </summary>
        public static string DatabasePath = AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox.UserConfign2 + StringTables.StringLookup.kePZsLRkOn(1900);
        public static string ConnectionString = StringTables.StringLookup.kePZsLRkOn(1948) + DatabasePath;
        /// <summary>
        /// Shared result buffer: QueryQuestions and LoadBookmarksForFile clear it and return this
        /// same instance, and IsNewQuestion searches it.
        /// </summary>
        static List<ChemistryToolBoxForAddIn3.sqldata> questionList = new List<ChemistryToolBoxForAddIn3.sqldata>();
        /// <summary>
        /// Reassigned by every method that talks to the database, so it holds only the most recent
        /// connection.
        /// </summary>
        public static SQLiteConnection connection;

        /// <summary>
        /// Doubles single quotes so a value stays inside a quoted SQL literal, e.g. O'Neil becomes
        /// O''Neil; null passes through as null.
        /// </summary>
        static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Should run before the other methods when the file may not exist yet. The schema
        /// statement runs only when the file is created here, so an existing file is used as it is.
        /// </summary>
        public static void EnsureDatabase()
        {
            if (!System.IO.Directory.Exists(AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox.UserConfign2 + StringTables.StringLookup.kePZsLRkOn(236)))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox.UserConfign2 + StringTables.StringLookup.kePZsLRkOn(236));
                }
                catch (Exception ex)
                {
                    // The directory error is rethrown as a plain Exception whose message carries
                    // the path and the original message; the inner exception is not attached.
                    throw new Exception(StringTables.StringLookup.kePZsLRkOn(254) + AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox.UserConfign2 + StringTables.StringLookup.kePZsLRkOn(270) + ex.Message);
                }
            }
            if (!System.IO.File.Exists(DatabasePath))
            {
                try
                {
                    SQLiteConnection.CreateFile(DatabasePath);
                }
                catch (Exception ex)
                {
                    throw new Exception(StringTables.StringLookup.kePZsLRkOn(294) + DatabasePath + StringTables.StringLookup.kePZsLRkOn(314) + ex.Message);
                }
                // The freshly created file is empty, so the schema is created at once on a
                // short-lived connection.
                connection = new SQLiteConnection(ConnectionString);
                connection.Open();
                string SQLstr = StringTables.StringLookup.kePZsLRkOn(324);
                SQLiteCommand cmd = new SQLiteCommand(SQLstr, connection);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                connection.Close();
            }
        }

        /// <summary>
        /// Writes one row holding the fourteen fields in the order below, each escaped and joined
        /// by the same separator. A null field becomes empty text, since EscapeSql returns null and
        /// string concatenation treats null as empty.
        /// </summary>
        public static void InsertQuestion(ChemistryToolBoxForAddIn3.sqldata question)
        {
            string SQLstr =
            StringTables.StringLookup.kePZsLRkOn(848);
            SQLstr += EscapeSql(question.FileName) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.FileFullName) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.QuestionType) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.KnowledgePoint) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.BookMark) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.BookMarkDaAn) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.Year) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.QuXian) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.NianJi) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.Semester) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.XueDuan) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.Book) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.Zhang) + StringTables.StringLookup.kePZsLRkOn(1162);
            SQLstr += EscapeSql(question.Section) + StringTables.StringLookup.kePZsLRkOn(1176);

            // A new connection is opened for every insert, so the sync loops open one per
            // bookmark.
            connection = new SQLiteConnection(ConnectionString);
            connection.Open();
            SQLiteCommand cmd = new SQLiteCommand(SQLstr, connection);
            cmd.ExecuteNonQuery();
            cmd.Dispose();
            connection.Close();

        }
        /// <summary>
        /// condition is spliced into the statement as given, so it must already be valid SQL for
        /// that position.
        /// </summary>
        public static List<ChemistryToolBoxForAddIn3.sqldata> QueryQuestions(string condition)
        {
            // Clearing first matters: IsNewQuestion checks against this list, so leftovers from an
            // earlier call would hide rows.
            questionList.Clear();

            string SQLstr = StringTables.StringLookup.kePZsLRkOn(1184) + condition + StringTables.StringLookup.kePZsLRkOn(1282);
            connection = new SQLiteConnection(ConnectionString);
            connection.Open();
            SQLiteCommand cmd = new SQLiteCommand(SQLstr, connection);
            SQLiteDataAdapter sqlda = new SQLiteDataAdapter(cmd);
            DataSet ds = new DataSet(StringTables.StringLookup.kePZsLRkOn(1290));
            sqlda.Fill(ds, StringTables.StringLookup.kePZsLRkOn(1310));
            // Only the first table of the filled DataSet is read.
            DataTable DT = ds.Tables[0];
            foreach (DataRow DR in DT.Rows)
            {
                ChemistryToolBoxForAddIn3.sqldata question = new ChemistryToolBoxForAddIn3.sqldata();
                // Columns are read by position from 1 to 14; column 0 is not copied into the
                // record.
                question.FileName = DR.ItemArray[1].ToString();
                question.FileFullName = DR.ItemArray[2].ToString();
                question.QuestionType = DR.ItemArray[3].ToString();
                question.KnowledgePoint = DR.ItemArray[4].ToString();
                question.BookMark = DR.ItemArray[5].ToString();
                question.BookMarkDaAn = DR.ItemArray[6].ToString();
                question.Year = DR.ItemArray[7].ToString();
                question.QuXian = DR.ItemArray[8].ToString();
                question.NianJi = DR.ItemArray[9].ToString();
                question.XueDuan = DR.ItemArray[10].ToString();
                question.Semester = DR.ItemArray[11].ToString();
                question.Book = DR.ItemArray[12].ToString();
                question.Zhang = DR.ItemArray[13].ToString();
                question.Section = DR.ItemArray[14].ToString();

                // Only the first row for each FileFullName is kept, e.g. three rows for the same
                // document yield one entry.
                if (IsNewQuestion(question))
                {
                    questionList.Add(question);
                }

            }
            cmd.Dispose();
            connection.Close();
            return questionList;
        }

        /// <summary>
        /// Linear, case-sensitive ordinal match on FileFullName against questionList; an empty list
        /// makes every question new.
        /// </summary>
        public static bool IsNewQuestion(ChemistryToolBoxForAddIn3.sqldata question)
        {
            bool isNew = true;
            foreach (ChemistryToolBoxForAddIn3.sqldata existing in questionList)
            {
                if (existing.FileFullName == question.FileFullName)
                {
                    isNew = false;
                    break;
                }
            }
            return isNew;
        }
        /// <summary>
        /// Fills only the first six fields and keeps every row, one entry per stored bookmark, with
        /// no duplicate check.
        /// </summary>
        public static List<ChemistryToolBoxForAddIn3.sqldata> LoadBookmarksForFile(string column, string fileFullName)
        {
            questionList.Clear();

            string SQLstr = StringTables.StringLookup.kePZsLRkOn(1332) + EscapeSql(fileFullName) + StringTables.StringLookup.kePZsLRkOn(1426);
            connection = new SQLiteConnection(ConnectionString);
            connection.Open();
            SQLiteCommand cmd = new SQLiteCommand(SQLstr, connection);
            SQLiteDataAdapter sqlda = new SQLiteDataAdapter(cmd);
            DataSet ds = new DataSet(StringTables.StringLookup.kePZsLRkOn(1290));
            sqlda.Fill(ds, StringTables.StringLookup.kePZsLRkOn(1310));
            DataTable DT = ds.Tables[0];
            foreach (DataRow DR in DT.Rows)
            {
                ChemistryToolBoxForAddIn3.sqldata question = new ChemistryToolBoxForAddIn3.sqldata();
                question.FileName = DR.ItemArray[1].ToString();
                question.FileFullName = DR.ItemArray[2].ToString();
                question.QuestionType = DR.ItemArray[3].ToString();
                question.KnowledgePoint = DR.ItemArray[4].ToString();
                question.BookMark = DR.ItemArray[5].ToString();
                question.BookMarkDaAn = DR.ItemArray[6].ToString();
                questionList.Add(question);

            }
            cmd.Dispose();
            connection.Close();
            return questionList;
        }
        /// <summary>
        /// Removes the stored rows matching both this bookmark name and this document path; both
        /// values are escaped.
        /// </summary>
        public static void DeleteBookmark(string bookmarkName, string fileFullName)
        {
            string SQLstr = StringTables.StringLookup.kePZsLRkOn(1432) + EscapeSql(bookmarkName) + StringTables.StringLookup.kePZsLRkOn(1520) + EscapeSql(fileFullName) + StringTables.StringLookup.kePZsLRkOn(1426);

            connection = new SQLiteConnection(ConnectionString);
            connection.Open();
            SQLiteCommand cmd = new SQLiteCommand(SQLstr, connection);
            cmd.ExecuteNonQuery();
            cmd.Dispose();
            connection.Close();
        }
        /// <summary>
        /// Reconciles stored rows with the document's bookmarks. A name is valid when splitting on
        /// '_' gives two parts, or three parts whose last differs from a fixed marker string;
        /// anything else counts as malformed. E.g. 'A_B' and 'A_B_C' are valid, while 'A' and
        /// 'A_B_C_D' are malformed.
        /// </summary>
        public static void SyncDocumentBookmarks(Document document)
        {
            List<ChemistryToolBoxForAddIn3.sqldata> sqlDataList = new List<ChemistryToolBoxForAddIn3.sqldata>();
            //从数据库读取书签名
            try
            {
                // Loads the stored rows for this document path; Word's FullName includes the
                // folder, so the same file name in two folders is kept apart.
                sqlDataList = LoadBookmarksForFile(StringTables.StringLookup.kePZsLRkOn(1566), document.FullName);
            }
            catch (Exception ex)
            {
                // Rethrows the original exception unchanged, keeping its stack trace.
                throw;
            }

            List<string> listSQL = new List<string>();
            List<string> listSource = new List<string>();
            List<string> listErrorSource = new List<string>();
            // With stored rows present the method compares both ways; with none it inserts
            // everything found in the document.
            if (sqlDataList.Count != 0)
            {
                foreach (ChemistryToolBoxForAddIn3.sqldata sql in sqlDataList)//列表添加BookMark信息
                {
                    listSQL.Add(sql.BookMark);
                }


                foreach (Bookmark Bkmk in document.Bookmarks)
                {
                    string[] strbkmk = Bkmk.Name.Split('_');
                    if (strbkmk.Count() == 2 || (strbkmk.Count() == 3 && strbkmk[2] != StringTables.StringLookup.kePZsLRkOn(1572)))
                    {
                        listSource.Add(Bkmk.Name);//检测书签的数据

                    }
                    else
                    {
                        listErrorSource.Add(Bkmk.Name);
                    }

                }

                // Except yields the distinct valid names with no stored row; it is evaluated
                // lazily, once for Count and again by the loop below.
                var newBookmarks = listSource.Except(listSQL);//添加试题库
                if (newBookmarks.Count() != 0)
                {

                    try
                    {
                        // One record object is reused for all inserts; each pass overwrites the
                        // fields it sets, and the remaining fields stay null and are stored as
                        // empty text.
                        ChemistryToolBoxForAddIn3.sqldata bookmarkData = new ChemistryToolBoxForAddIn3.sqldata();

                        foreach (string bookmarkName in newBookmarks)
                        {
                            string[] parts = bookmarkName.Split('_');

                            if (parts.Count() != 0)
                            {
                                // Name is the file name alone and FullName the full path; later
                                // loads and deletes match rows by FullName.
                                bookmarkData.FileName = document.Name;
                                bookmarkData.FileFullName = document.FullName;
                                bookmarkData.QuestionType = parts[0];
                                // Valid names always have at least two parts, so parts[1] exists
                                // here.
                                bookmarkData.KnowledgePoint = parts[1];

                                bookmarkData.BookMark = bookmarkName;

                                InsertQuestion(bookmarkData);

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }

                }
                var errorData = new ChemistryToolBoxForAddIn3.sqldata();
                // Malformed bookmarks are written through InsertBookmark on every sync, whether or
                // not they were stored before. KnowledgePoint falls back to empty text when the
                // name has no '_'.
                foreach (string listErrorItem in listErrorSource)
                {
                    string[] parts = listErrorItem.Split('_');//超级异常
                    errorData.FileName = document.Name;
                    errorData.FileFullName = document.FullName;
                    errorData.QuestionType = parts[0];
                    errorData.KnowledgePoint = parts.Count() > 1 ? parts[1] : "";
                    // The stored name drops every occurrence of a fixed substring before
                    // insertion.
                    errorData.BookMark = listErrorItem.Replace(StringTables.StringLookup.kePZsLRkOn(1580), "");

                    InsertBookmark(errorData, StringTables.StringLookup.kePZsLRkOn(1590));
                }
                // Stored names not among the document's valid bookmarks are deleted, e.g. a
                // bookmark removed from the document since the last sync.
                var removedBookmarks = listSQL.Except(listSource);
                if (removedBookmarks.Count() != 0)
                {
                    foreach (string removedName in removedBookmarks)
                    {
                        DeleteBookmark(removedName, document.FullName);
                    }
                }
            }
            else//数据库没有
            {
                // Same classification as above, since there is nothing stored to compare against.
                foreach (Bookmark Bkmk in document.Bookmarks)
                {
                    string[] strbkmk = Bkmk.Name.Split('_');
                    if (strbkmk.Count() == 2 || (strbkmk.Count() == 3 && strbkmk[2] != StringTables.StringLookup.kePZsLRkOn(1572)))
                    {
                        listSource.Add(Bkmk.Name);//检测书签的数据

                    }
                    else
                    {
                        listErrorSource.Add(Bkmk.Name);
                    }

                }
                try
                {
                    var bookmarkData = new ChemistryToolBoxForAddIn3.sqldata();

                    foreach (string bookmarkName in listSource)
                    {
                        string[] strbkmk = bookmarkName.Split('_');

                        if (strbkmk.Count() != 0)
                        {
                            bookmarkData.FileName = document.Name;
                            bookmarkData.FileFullName = document.FullName;
                            bookmarkData.QuestionType = strbkmk[0];
                            bookmarkData.KnowledgePoint = strbkmk[1];

                            bookmarkData.BookMark = bookmarkName;

                            InsertQuestion(bookmarkData);
                        }

                    }
                    // After the valid names, malformed ones are recorded with the same record
                    // object, overwriting the fields set in the loop above.
                    foreach (string bookmarkName in listErrorSource)
                    {
                        string[] strbkmk = bookmarkName.Split('_');
                        bookmarkData.FileName = document.Name;
                        bookmarkData.FileFullName = document.FullName;
                        bookmarkData.QuestionType = strbkmk[0];
                        bookmarkData.KnowledgePoint = strbkmk.Count() > 1 ? strbkmk[1] : "";
                        bookmarkData.BookMark = bookmarkName.Replace(StringTables.StringLookup.kePZsLRkOn(1580), "");
                        InsertBookmark(bookmarkData, StringTables.StringLookup.kePZsLRkOn(1590));
                    }



                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Same reconciliation as SyncDocumentBookmarks, but each new valid bookmark also takes
        /// Year, QuXian, NianJi, Semester and XueDuan from question. Book, Zhang and Section are
        /// not copied, so they stay null and are stored as empty text; the malformed-bookmark path
        /// takes nothing from question.
        /// </summary>
        public static void SyncDocumentBookmarksWithInfo(Document document, ChemistryToolBoxForAddIn3.sqldata question)
        {
            List<ChemistryToolBoxForAddIn3.sqldata> sqlDataList = new List<ChemistryToolBoxForAddIn3.sqldata>();
            //从数据库读取书签名
            try
            {
                sqlDataList = LoadBookmarksForFile(StringTables.StringLookup.kePZsLRkOn(1566), document.FullName);
            }
            catch (Exception ex)
            {
                throw;
            }

            List<string> listSQL = new List<string>();
            List<string> listSource = new List<string>();
            List<string> listErrorSource = new List<string>();
            if (sqlDataList.Count != 0)
            {
                foreach (ChemistryToolBoxForAddIn3.sqldata sql in sqlDataList)//列表添加BookMark信息
                {
                    listSQL.Add(sql.BookMark);
                }


                foreach (Bookmark Bkmk in document.Bookmarks)
                {
                    string[] strbkmk = Bkmk.Name.Split('_');
                    if (strbkmk.Count() == 2 || (strbkmk.Count() == 3 && strbkmk[2] != StringTables.StringLookup.kePZsLRkOn(1572)))
                    {
                        listSource.Add(Bkmk.Name);//检测书签的数据

                    }
                    else
                    {
                        listErrorSource.Add(Bkmk.Name);
                    }

                }

                // Only names absent from the stored rows receive the values from question;
                // existing rows keep what they have.
                var newBookmarks = listSource.Except(listSQL);//添加试题库
                if (newBookmarks.Count() != 0)
                {

                    try
                    {
                        ChemistryToolBoxForAddIn3.sqldata bookmarkData = new ChemistryToolBoxForAddIn3.sqldata();

                        foreach (string bookmarkName in newBookmarks)
                        {
                            string[] parts = bookmarkName.Split('_');

                            if (parts.Count() != 0)
                            {
                                bookmarkData.FileName = document.Name;
                                bookmarkData.FileFullName = document.FullName;
                                bookmarkData.QuestionType = parts[0];
                                bookmarkData.KnowledgePoint = parts[1];
                                bookmarkData.BookMark = bookmarkName;
                                bookmarkData.Year = question.Year;
                                bookmarkData.QuXian = question.QuXian;
                                bookmarkData.NianJi = question.NianJi;
                                bookmarkData.Semester = question.Semester;
                                bookmarkData.XueDuan = question.XueDuan;

                                InsertQuestion(bookmarkData);

                            }
                        }



                    }
                    catch (Exception ex)
                    {
                        throw;
                    }

                }


                // Malformed entries get only file, type, knowledge point and name, with no fields
                // from question.
                var errorData = new ChemistryToolBoxForAddIn3.sqldata();
                foreach (string listErrorItem in listErrorSource)
                {
                    string[] parts = listErrorItem.Split('_');//超级异常
                    errorData.FileName = document.Name;
                    errorData.FileFullName = document.FullName;
                    errorData.QuestionType = parts[0];
                    errorData.KnowledgePoint = parts.Count() > 1 ? parts[1] : "";
                    errorData.BookMark = listErrorItem.Replace(StringTables.StringLookup.kePZsLRkOn(1580), "");

                    InsertBookmark(errorData, StringTables.StringLookup.kePZsLRkOn(1590));
                }
                var removedBookmarks = listSQL.Except(listSource);
                if (removedBookmarks.Count() != 0)
                {
                    foreach (string removedName in removedBookmarks)
                    {
                        DeleteBookmark(removedName, document.FullName);
                    }
                }


            }
            else//数据库没有
            {
                foreach (Bookmark Bkmk in document.Bookmarks)
                {
                    string[] strbkmk = Bkmk.Name.Split('_');
                    if (strbkmk.Count() == 2 || (strbkmk.Count() == 3 && strbkmk[2] != StringTables.StringLookup.kePZsLRkOn(1572)))
                    {
                        listSource.Add(Bkmk.Name);//检测书签的数据

                    }
                    else
                    {
                        listErrorSource.Add(Bkmk.Name);
                    }

                }
                try
                {
                    var bookmarkData = new ChemistryToolBoxForAddIn3.sqldata();

                    foreach (string strbkmk in listSource)
                    {
                        string[] parts = strbkmk.Split('_');
                        if (parts.Count() != 0)
                        {
                            bookmarkData.FileName = document.Name;
                            bookmarkData.FileFullName = document.FullName;
                            bookmarkData.QuestionType = parts[0];
                            bookmarkData.KnowledgePoint = parts[1];
                            bookmarkData.BookMark = strbkmk;
                            // Every valid bookmark of this document gets the same five values from
                            // the caller's question.
                            bookmarkData.Year = question.Year;
                            bookmarkData.QuXian = question.QuXian;
                            bookmarkData.NianJi = question.NianJi;
                            bookmarkData.Semester = question.Semester;
                            bookmarkData.XueDuan = question.XueDuan;
                            InsertQuestion(bookmarkData);
                        }
                    }
                    foreach (string strbkmk in listErrorSource)
                    {
                        string[] parts = strbkmk.Split('_');
                        bookmarkData.FileName = document.Name;
                        bookmarkData.FileFullName = document.FullName;
                        bookmarkData.QuestionType = parts[0];
                        bookmarkData.KnowledgePoint = parts.Count() > 1 ? parts[1] : "";
                        bookmarkData.BookMark = strbkmk.Replace(StringTables.StringLookup.kePZsLRkOn(1580), "");
                        InsertBookmark(bookmarkData, StringTables.StringLookup.kePZsLRkOn(1590));
                    }



                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Writes a five-field row for a bookmark whose name failed the format check. The statement
        /// is assembled from fixed pieces around each escaped value and ends with the same closing
        /// piece used by DeleteBookmark and LoadBookmarksForFile.
        /// </summary>
        public static void InsertBookmark(ChemistryToolBoxForAddIn3.sqldata question, string state)
        {
            string SQLstr = StringTables.StringLookup.kePZsLRkOn(1602);
            SQLstr += EscapeSql(question.FileName) + StringTables.StringLookup.kePZsLRkOn(1726);
            SQLstr += EscapeSql(question.FileFullName) + StringTables.StringLookup.kePZsLRkOn(1774);
            SQLstr += EscapeSql(question.QuestionType) + StringTables.StringLookup.kePZsLRkOn(1810);
            SQLstr += EscapeSql(question.KnowledgePoint) + StringTables.StringLookup.kePZsLRkOn(1860);
            SQLstr += EscapeSql(question.BookMark) + StringTables.StringLookup.kePZsLRkOn(1426);

            // Like the other writers, it opens and closes its own connection for this single
            // statement.
            connection = new SQLiteConnection(ConnectionString);
            connection.Open();
            SQLiteCommand cmd = new SQLiteCommand(SQLstr, connection);
            cmd.ExecuteNonQuery();
            cmd.Dispose();
            connection.Close();
        }
    }
}
