// Stand-in for Word's object model (Microsoft.Office.Interop.Word). Word is a host program that these
// machines lack, so this holds only the members the add-in calls, in memory: documents are opened by
// path without reading the file, bookmarks are named ranges kept in lists, and nothing is written.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public enum WdGoToItem
    {
        wdGoToBookmark = -1
    }

    public class Application
    {
        public Application()
        {
            Documents = new Documents(this);
            ActiveWindow = new Window();
            Selection = new Selection(this);
        }

        public Documents Documents { get; private set; }

        public Document ActiveDocument { get; internal set; }

        public Window ActiveWindow { get; private set; }

        public Selection Selection { get; private set; }
    }

    public class Window
    {
        public Window()
        {
            View = new View();
        }

        public View View { get; private set; }
    }

    public class View
    {
        public bool ShowBookmarks { get; set; }
    }

    public class Documents : IEnumerable
    {
        private readonly Application application;
        private readonly List<Document> documents = new List<Document>();

        internal Documents(Application application)
        {
            this.application = application;
        }

        public int Count
        {
            get { return documents.Count; }
        }

        /// <summary>
        /// Makes a document for the path, with no text of its own, and makes it the active one.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            Document document = new Document(application, (string)FileName);
            documents.Add(document);
            application.ActiveDocument = document;
            application.Selection.Range = new Range();
            return document;
        }

        internal void Remove(Document document)
        {
            documents.Remove(document);
            if (application.ActiveDocument == document)
            {
                application.ActiveDocument = documents.LastOrDefault();
            }
        }

        /// <summary>
        /// Enumerates a copy, so that a caller may close documents while it walks them.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return documents.ToArray().GetEnumerator();
        }
    }

    public interface _Document
    {
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Document : _Document
    {
        private readonly Application application;

        internal Document(Application application, string fullName)
        {
            this.application = application;
            FullName = fullName;
            Name = Path.GetFileName(fullName);
            Bookmarks = new Bookmarks(application);
            Content = new Range();
        }

        public string Name { get; private set; }

        public string FullName { get; private set; }

        public Bookmarks Bookmarks { get; private set; }

        public Range Content { get; private set; }

        /// <summary>
        /// Nothing to write: the document lives in memory only.
        /// </summary>
        public void Save()
        {
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            application.Documents.Remove(this);
        }
    }

    public class Bookmarks : IEnumerable
    {
        private readonly Application application;
        private readonly List<Bookmark> bookmarks = new List<Bookmark>();

        internal Bookmarks(Application application)
        {
            this.application = application;
        }

        public int Count
        {
            get { return bookmarks.Count; }
        }

        public bool Exists(string Name)
        {
            return bookmarks.Any(bookmark => bookmark.Name == Name);
        }

        internal Bookmark Item(string Name)
        {
            return bookmarks.First(bookmark => bookmark.Name == Name);
        }

        /// <summary>
        /// Marks the given range, or the selection's when none is given. A bookmark of the same name
        /// moves to the new range, as in Word.
        /// </summary>
        public Bookmark Add(string Name, ref object Range)
        {
            Range range = Range as Range ?? application.Selection.Range;
            bookmarks.RemoveAll(bookmark => bookmark.Name == Name);
            Bookmark added = new Bookmark { Name = Name, Start = range.Start, End = range.End };
            bookmarks.Add(added);
            return added;
        }

        public IEnumerator GetEnumerator()
        {
            return bookmarks.GetEnumerator();
        }
    }

    public class Bookmark
    {
        public string Name { get; internal set; }

        public int Start { get; internal set; }

        public int End { get; internal set; }
    }

    /// <summary>
    /// A span of the document. Its text is what the host sets: the stand-in keeps no document text.
    /// </summary>
    public class Range
    {
        public Range()
        {
            ListFormat = new ListFormat();
        }

        public int Start { get; set; }

        public int End { get; set; }

        public string Text { get; set; }

        public ListFormat ListFormat { get; private set; }
    }

    public class ListFormat
    {
        /// <summary>
        /// Nothing to convert: the stand-in's documents hold no automatic list numbers.
        /// </summary>
        public void ConvertNumbersToText(ref object NumberType)
        {
        }
    }

    public class Selection
    {
        private readonly Application application;

        internal Selection(Application application)
        {
            this.application = application;
            Range = new Range();
        }

        /// <summary>
        /// What the user has selected; the host sets it, and GoTo moves it.
        /// </summary>
        public Range Range { get; set; }

        /// <summary>
        /// The active document's bookmarks, where Add marks this selection.
        /// </summary>
        public Bookmarks Bookmarks
        {
            get { return application.ActiveDocument.Bookmarks; }
        }

        /// <summary>
        /// Moves the selection to the named bookmark of the active document; only bookmarks are gone to.
        /// </summary>
        public Range GoTo(ref object What, ref object Which, ref object Count, ref object Name)
        {
            Bookmark bookmark = application.ActiveDocument.Bookmarks.Item((string)Name);
            Range = new Range { Start = bookmark.Start, End = bookmark.End };
            return Range;
        }
    }
}
