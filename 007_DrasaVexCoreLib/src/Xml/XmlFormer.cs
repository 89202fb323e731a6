/*
 * Builds indented XML text one element at a time and sends it to a file, a memory stream, or a
 * text buffer that is held until a file name is known. Open elements live on a reusable stack of
 * TNode records. An element's start tag, attributes and text stay pending until a child is opened
 * or the element is closed, and FlushTopNodeHeader then writes them in one piece. All output
 * passes through Write, which either appends to the deferred buffer or writes to the StreamWriter,
 * then advances the character, line and column counters. A second stack of Transaction snapshots
 * lets callers roll back output by truncating the buffer and restoring node and counters, or
 * commit it so buffered text reaches the stream once the outermost transaction ends. The expected
 * order is a Create* factory, StartXml, balanced OpenNode/CloseNode calls, then EndXml.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;


namespace DrasaVex.CoreLib.Xml
{
	/// <summary>
	/// Implements IFilePosProvider by reporting positions that include the pending start tag and
	/// text of the innermost open element, so a caller can learn where content will land before it
	/// is actually flushed.
	/// </summary>
	public class XmlFormer: IFilePosProvider, IDisposable
	{
		/// <summary>
		/// Output target: NA before any Init* call, ToMemory and ToFile write through fWriter,
		/// ToFileDeferred buffers everything until FileName is assigned, and Closed follows EndXml
		/// or Terminate.
		/// </summary>
		enum WriteMode
		{
			NA,
			ToMemory,
			ToFile,
			ToFileDeferred,
			Closed
		}

		/// <summary>
		/// State of one open element. IndentLevel is the nesting depth at the time the element was
		/// opened; HasSubNodes and IsHeaderFlushed record whether a child forced the start tag out
		/// early, which decides whether closing writes only an end tag or the whole element.
		/// </summary>
		class TNode
		{
			public string Name = "";
			/// <summary>
			/// Attributes accumulate as name="value" pairs, each followed by one space; that
			/// trailing space is trimmed when the tag is written.
			/// </summary>
			public StringBuilder Attributes = new StringBuilder();
			public string Text;
			public bool CData = false;
			public int IndentLevel = 0;
			public bool HasSubNodes = false;
			public bool IsHeaderFlushed = false;

			public TNode()
			{
			}

			/// <summary>
			/// Copies by value: the attribute text is re-appended into this node's own builder, so
			/// a transaction snapshot never shares a StringBuilder with a live stack entry that
			/// PushNode will later clear and reuse.
			/// </summary>
			public void Assign(TNode aSrc)
			{
				Name = aSrc.Name;
				Attributes.Clear();
				Attributes.Append(aSrc.Attributes.ToString());
				Text = aSrc.Text;
				CData = aSrc.CData;
				IndentLevel = aSrc.IndentLevel;
				HasSubNodes = aSrc.HasSubNodes;
				IsHeaderFlushed = aSrc.IsHeaderFlushed;
			}

			public TNode Clone()
			{
				TNode rslt = new TNode();
				rslt.Assign(this);
				return rslt;
			}
		}


		/// <summary>
		/// Snapshot of writer state taken when a transaction is pushed; rolling back copies these
		/// fields back, committing simply discards them.
		/// </summary>
		class Transaction
		{
			public TransactionType Type = TransactionType.Base;
			public TNode TopNode = new TNode();
			/// <summary>
			/// IsDeferredTextActive and DeferredTextLength let a rollback restore the routing flag
			/// and cut the buffer back to the length it had. StackPtr is the stack top at the
			/// start; elements at or below it cannot be closed while this transaction is on top.
			/// </summary>
			public bool IsDeferredTextActive = false;
			public int DeferredTextLength = 0;
			public int StackPtr = -1;
			/// <summary>
			/// PushTransaction reuses slots without touching this field, so StartTransaction clears
			/// it explicitly and StartAndKeepTransaction overwrites it.
			/// </summary>
			public TransactionKeeper Keeper = null;

			public long FilePos = 0;
			public long LineNum = 0;
			public long LinePos = 0;

			public Transaction() { }

			/// <summary>
			/// A null context source yields the empty context used for the Base entry: stack
			/// pointer -1, zero positions, no buffered text.
			/// </summary>
			public Transaction(TransactionType aType, XmlFormer aContextSource)
			{
				Type = aType;
				GetContextFrom(aContextSource);
			}

			public void GetContextFrom(XmlFormer aContextSource)
			{
				if (aContextSource != null)
				{
					aContextSource.StoreContextToTransactionBuffer(this);
				}
				else
				{
					XmlFormer.StoreEmptyContextToTransactionBuffer(this);
				}
			}

			/// <summary>
			/// Disarms the keeper so a later Dispose on it does not roll back a second time, then
			/// forgets it.
			/// </summary>
			public void DetachKeeper()
			{
				if (Keeper != null)
				{
					Keeper.Detach();
					Keeper = null;
				}
			}
		}


		/// <summary>
		/// Base is the permanent bottom entry and is never popped; UnknownFileName sits above it in
		/// deferred-file mode until a file name arrives; DeferredNode entries are the caller's own
		/// transactions.
		/// </summary>
		enum TransactionType
		{
			Base,
			DeferredNode,
			UnknownFileName
		}
		

		/// <summary>
		/// Space3 takes the value 3 implicitly; IndentSpace and IndentSpaceLen have no case for it,
		/// so it indents like Space2, as does any value without a case. Tab indents with one tab
		/// character per level.
		/// </summary>
		public enum EnIndentType
		{
			Space1 = 1,
			Space2 = 2,
			Space3,
			Space4 = 4,
			Space8 = 8,
			Tab = -1
		}


		/// <summary>
		/// Disposable handle for a transaction from StartAndKeepTransaction: disposing without
		/// committing rolls back, so a using block whose body ends by committing undoes its output
		/// when left early, for example by an exception. It acts on the owner's current top
		/// transaction, not on a stored reference to the one it was created for.
		/// </summary>
		public class TransactionKeeper: IDisposable
		{
			private XmlFormer fOwner;

			internal TransactionKeeper(XmlFormer aOwner)
			{
				fOwner = aOwner;
			}

			/// <summary>
			/// fOwner is cleared before the owner is called, so each keeper acts at most once. The
			/// owner's own Commit and Rollback also reach Detach through DetachKeeper, which is
			/// what turns a later Dispose into a no-op.
			/// </summary>
			internal void ActAndDetach(bool aCommit)
			{
				if (fOwner != null)
				{
					XmlFormer owner = fOwner;
					fOwner = null;
					if (aCommit)
						owner.CommitTransaction();
					else
						owner.RollbackTransaction();
				}
			}

			public void Dispose()
			{
				ActAndDetach(false);
			}

			public void CommitTransaction()
			{
				ActAndDetach(true);
			}

			public void RollbackTransaction()
			{
				ActAndDetach(false);
			}

			/// <summary>
			/// Called by the owner when the transaction ends through the owner directly, and by
			/// Terminate.
			/// </summary>
			internal void Detach()
			{
				fOwner = null;
			}
		}

		/// <summary>
		/// DontCreateXmlHeader makes StartXml write nothing. RemoveEOLs makes escaped text and
		/// attribute values replace each line break (CR, LF or CRLF) with one space; CDATA content
		/// is never affected.
		/// </summary>
		public bool DontCreateXmlHeader;
		public EnIndentType IndentType = EnIndentType.Space2;
		public bool RemoveEOLs = true;

		/// <summary>
		/// Node stack; entries above fSPtr stay allocated and are reset by PushNode when reused.
		/// fSPtr is -1 while no element is open.
		/// </summary>
		private List<TNode> fStack = new List<TNode>(5);
		private int fSPtr = -1;
		/// <summary>
		/// Transaction stack, reused the same way; after Init index 0 holds the Base entry and
		/// fTransPtr indexes the top.
		/// </summary>
		private List<Transaction> fTransactions = new List<Transaction>(1);
		private int fTransPtr = -1;
		/// <summary>
		/// Depth for the next element or inserted node; OpenNode increments it only after PushNode
		/// has stored the current value in the new node.
		/// </summary>
		private int fIndentLevel = 0;
		/// <summary>
		/// Receives output while fIsDeferredTextActive is set, that is inside a transaction or
		/// before a deferred file name is known.
		/// </summary>
		private StringBuilder fDeferredText = new StringBuilder();
		private bool fIsDeferredTextActive = false;
		private Encoding fEncoding;
		private WriteMode fWriteMode = WriteMode.NA;
		private Stream fStream;
		private StreamWriter fWriter;
		/// <summary>
		/// Bytes copied out of the memory stream by EndXml; stays null in the file modes.
		/// </summary>
		private byte[] fSavedContent;
		private string fFileName = "";
		// Current file Position (zero-based):
		private long fFilePos = 0;
		/// <summary>
		/// Zero-based counters advanced by RecalcPositions on every Write, including text that only
		/// went to the deferred buffer: fLineNum counts line ends written, fLinePos counts
		/// characters after the last one.
		/// </summary>
		private long fLineNum = 0;
		private long fLinePos = 0;

		/// <summary>
		/// Protected so instances come from the Create* factories or from a subclass that calls one
		/// of the Init* methods; Init alone sets up the Base transaction but attaches no output
		/// target.
		/// </summary>
		protected XmlFormer()
		{
			Init();
		}

		/// <summary>
		/// Creates or truncates the file immediately, so output goes straight to disk; a null
		/// encoding becomes UTF-8 without a byte-order mark.
		/// </summary>
		public static XmlFormer CreateForFileWriting(string aFileName, Encoding aEncoding = null)
		{
			if (aEncoding == null)
			{
				aEncoding = Stuff.UTF8WithoutBom;
			}
			XmlFormer rslt = new XmlFormer();
			rslt.InitForFileWriting(aFileName, aEncoding);
			return rslt;
		}

		/// <summary>
		/// Writes into a MemoryStream; EndXml copies the bytes out and, if FileName was set by
		/// then, also saves them to that file.
		/// </summary>
		public static XmlFormer CreateForMemoryWriting(Encoding aEncoding = null)
		{
			if (aEncoding == null)
			{
				aEncoding = Stuff.UTF8WithoutBom;
			}
			XmlFormer rslt = new XmlFormer();
			rslt.InitForMemoryWriting(aEncoding);
			return rslt;
		}

		/// <summary>
		/// No file is opened yet: all output is buffered until FileName is assigned, and then the
		/// buffer is written to the newly created file.
		/// </summary>
		public static XmlFormer CreateForDeferredFileWriting(Encoding aEncoding = null)
		{
			if (aEncoding == null)
			{
				aEncoding = Stuff.UTF8WithoutBom;
			}
			XmlFormer rslt = new XmlFormer();
			rslt.InitForDeferredFileWriting(aEncoding);
			return rslt;
		}

		/// <summary>
		/// Init runs first so the transaction stack is reset to just the Base entry before the new
		/// target is attached.
		/// </summary>
		protected void InitForMemoryWriting(Encoding aEncoding)
		{
			Init();
			fEncoding = aEncoding;
			if (fEncoding == null)
			{
				fEncoding = Stuff.UTF8WithoutBom;
			}
			fStream = new MemoryStream();
			fWriter = new StreamWriter(fStream, aEncoding);
			fWriteMode = WriteMode.ToMemory;
		}

		protected void InitForFileWriting(string aFileName, Encoding aEncoding)
		{
			Init();
			fEncoding = aEncoding;
			if (fEncoding == null)
			{
				fEncoding = Stuff.UTF8WithoutBom;
			}
			fStream = new FileStream(aFileName, FileMode.Create);
			fWriter = new StreamWriter(fStream, aEncoding);
			fWriteMode = WriteMode.ToFile;
		}

		protected void InitForDeferredFileWriting(Encoding aEncoding)
		{
			Init();
			fEncoding = aEncoding;
			if (fEncoding == null)
			{
				fEncoding = Stuff.UTF8WithoutBom;
			}
			fFileName = "";
			// The UnknownFileName entry sits above Base, so commits of caller transactions stop on
			// it instead of Base and never write to the writer that does not exist yet.
			PushTransaction(TransactionType.UnknownFileName);
			fIsDeferredTextActive = true;
			fWriteMode = WriteMode.ToFileDeferred;
		}

		/// <summary>
		/// Resets only the transaction stack to a single Base entry; the node stack, counters and
		/// buffer are left as they are.
		/// </summary>
		private void Init()
		{
			fTransactions.Clear();
			fTransactions.Add(new Transaction(TransactionType.Base, null));
			fTransPtr = 0;
		}

		private TNode TopNode()
		{
			// Callers check HasTopNode first; with fSPtr at -1 the list indexer throws.
			return fStack[fSPtr];
		}

		private bool HasTopNode()
		{
			return fSPtr >= 0;
		}

		public string FileName
		{
			get
			{
				return fFileName;
			}
			set
			{
				// Assignments in ToFile or Closed mode are ignored. In deferred mode the
				// assignment can create the file and flush the buffered text at once; in memory
				// mode the name is only used later by EndXml.
				if (fWriteMode == WriteMode.ToFileDeferred || fWriteMode == WriteMode.ToMemory)
				{
					fFileName = value;
					CheckForResumeDeferredFileWriting();
				}
			}
		}

		public Encoding Encoding
		{
			get
			{
				// Falls back to UTF-8 without a BOM when no encoding was stored, as happens before
				// any Init* call.
				if (fEncoding != null)
					return fEncoding;
				else
					return Stuff.UTF8WithoutBom;
			}
		}
		// One-based position of last character was written.
		// If no symbols was written yet, 1 value returned.
		public long FilePos
		{
			get
			{
				// Counts characters passed to Write, including those only buffered, not encoded
				// bytes; unlike LineNum and LinePos it does not include the pending start tag of
				// the open element.
				return fFilePos + 1;
			}
		}

		/// <summary>
		/// One-based line number of the last character was written.
		/// If no symbols was written yet, 1 value returned.
		/// </summary>
		public long LineNum
		{
			get
			{
				FilePos pos;
				// Includes the lines and columns the open element's unflushed tag and text will
				// occupy once written, via GetPositionDelta with aForEnd false.
				CalcLineNumAndPos(false, out pos);
				return pos.Line;
			}
		}

		/// <summary>
		/// One-based line position of the last character was written.
		/// If no symbols was written yet, 1 value returned.
		/// </summary>
		public long LinePos
		{
			get
			{
				FilePos pos;
				CalcLineNumAndPos(false, out pos);
				return pos.Pos;
			}
		}

		/// <summary>
		/// Flushes the writer so the stream position reflects every character handed to it; text
		/// still held in the deferred buffer is not counted. Returns 0 when no stream is open, as
		/// in deferred mode before FileName is set or after EndXml.
		/// </summary>
		public long CommittedLengthInBytes()
		{
			if (fStream != null && fWriter != null)
			{
				fWriter.Flush();
				return fStream.Position;
			}
			else
				return 0;
		}

		public void StartXml()
		{
			// Writes at the current output position, so it must come before the first node to form
			// a valid declaration; the encoding name comes from Encoding.HeaderName.
			if (!DontCreateXmlHeader)
				WriteLine("<?xml version=\"1.0\" encoding=\"" + Encoding.HeaderName + "\"?>");
		}

		public void EndXml()
		{
			// Requires every node closed and no caller transaction still open; an UnknownFileName
			// entry on top is allowed and simply means no file was named.
			if (HasTopNode())
			{
				throw new InvalidOperationException("Not all nodes are closed.");
			}
			if (TopTransaction().Type == TransactionType.DeferredNode)
			{
				throw new InvalidOperationException("Not all transactions are closed.");
			}

			// Opens the deferred file now if a name is known and UnknownFileName is on top.
			CheckForResumeDeferredFileWriting();

			if (fWriter != null)
				fWriter.Flush();

			switch (fWriteMode)
			{
			case WriteMode.ToFile:
				CloseAndDisposeStreams();
				break;

			// The memory contents are copied before the streams are closed; the copy backs
			// ByteContent and StringContent and is written to FileName when that is not blank.
			case WriteMode.ToMemory:
				fStream.Flush();
				fSavedContent = ((MemoryStream)fStream).ToArray();
				CloseAndDisposeStreams();
				if (!String.IsNullOrWhiteSpace(fFileName))
				{
					File.WriteAllBytes(fFileName, fSavedContent);
				}
				break;

			// In deferred mode with no file name ever set, nothing reaches any stream and
			// ByteContent stays null.
			case WriteMode.ToFileDeferred:
				// Was not flushed to file:
				if (TopTransaction().Type == TransactionType.DeferredNode)
				{
					fWriteMode = WriteMode.Closed;
				}
				break;
			}

			// Every mode ends Closed, after which RollbackTransaction only drops entries without
			// restoring state.
			fWriteMode = WriteMode.Closed;
		}

		/// <summary>
		/// Tears the instance down without checks, each stage in its own try so one failure does
		/// not skip the rest. Keepers are detached first so disposing one later does not call back
		/// into an object whose transaction list is null. Nothing can be written afterwards, since
		/// the node stack is null.
		/// </summary>
		public void Terminate()
		{
			try
			{
				if (fTransactions != null)
				{
					foreach (Transaction t in fTransactions)
					{
						if (t != null && t.Keeper != null)
						{
							t.Keeper.Detach();
						}
					}
				}
				fTransPtr = -1;
				fTransactions = null;
			}
			catch
			{
			}

			try
			{
				CloseAndDisposeStreams();
				fWriteMode = WriteMode.Closed;
			}
			catch
			{
			}

			try
			{
				fSavedContent = null;
				fDeferredText.Clear();
				fSPtr = -1;
				fStack = null;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Closes the writer before disposing the stream so characters still buffered in the writer
		/// reach the stream first; errors are swallowed and both fields nulled, so repeated calls
		/// do nothing.
		/// </summary>
		protected void CloseAndDisposeStreams()
		{
			if (fWriter != null)
			{
				try
				{
					fWriter.Close();
					fWriter.Dispose();
				}
				catch
				{
				}
				fWriter = null;
			}

			if (fStream != null)
			{
				try
				{
					fStream.Dispose();
				}
				catch
				{
				}
				fStream = null;
			}
		}

		void IDisposable.Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Terminate already closes the streams, so this second call finds both fields null.
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
			Terminate();
			CloseAndDisposeStreams();
		}

		// Copy of converted content as byte[] is available after EndXml call.
		public string StringContent(Encoding aEncoding = null)
		{
			// Decodes the saved bytes with the given encoding or, when none is given, with the one
			// used for writing; returns null while nothing has been saved.
			if (fSavedContent != null)
			{
				if (aEncoding != null)
				{
					return aEncoding.GetString(fSavedContent);
				}
				else
				{
					return Encoding.GetString(fSavedContent);
				}
			}
			else
			{
				return null;
			}
		}

		// Copy of converted content as byte[] is available after EndXml call.
		public byte[] ByteContent()
		{
			return fSavedContent;
		}

		/// <summary>
		/// Common preparation for anything placed inside the current element: a parent that already
		/// has text or CDATA is refused, otherwise it is marked as having children and its start
		/// tag is written, because the child's output must follow it. Comments, processing
		/// instructions and raw nodes pass through here too and so count as children.
		/// </summary>
		private void BeforeNodeOpening()
		{
			if (HasTopNode())
			{
				var tn = TopNode();
				if (!Stuff.IsNullOrEmpty(tn.Text) || tn.CData)
				{
					throw new InvalidOperationException("No subnodes in text allowed.");
				}
				tn.HasSubNodes = true;
				FlushTopNodeHeader(false);
			}
		}

		public void OpenNode(string aNodeName)
		{
			// PushNode records the depth before the increment, so a root element gets level 0 and
			// its children level 1.
			BeforeNodeOpening();
			PushNode(aNodeName);
			fIndentLevel++;
		}

		public void OpenNode(string aNsAlias, string aNodeName)
		{
			BeforeNodeOpening();
			PushNode(CombineNsName(aNsAlias, aNodeName));
			fIndentLevel++;
		}

		public void CloseNode()
		{
			IntCloseNode(null);
		}

		public void CloseNode(string aNodeName)
		{
			IntCloseNode(aNodeName);
		}

		public void CloseNode(string aNsAlias, string aNodeName)
		{
			IntCloseNode(CombineNsName(aNsAlias, aNodeName));
		}

		private void IntCloseNode(string aFullNodeName)
		{
			if (!HasTopNode())
			{
				throw new InvalidOperationException("Disbalanced nodes.");
			}

			var tn = TopNode();
			// The name check is skipped when no name is given, so CloseNode() closes whatever
			// element is on top; a given name must match the combined alias:name exactly.
			if (!Stuff.IsNullOrEmpty(aFullNodeName) && !aFullNodeName.Equals(tn.Name))
			{
				throw new InvalidOperationException("Nodes mismatch: <" + tn.Name + "> ... </" + aFullNodeName + ">.");
			}

			fIndentLevel--;

			// A flushed header means children were written, so only the end tag remains, indented
			// at the element's own level. Otherwise the whole element is written now, either
			// self-closing or as start tag, text and end tag on one line.
			if (tn.IsHeaderFlushed)
			{
				WriteLine(IndentSpace(tn.IndentLevel) + "</" + tn.Name + ">");
			}
			else
			{
				FlushTopNodeHeader(true);
			}

			// PopNode throws if this element was already open when the current transaction
			// started.
			PopNode();
		}

		/// <summary>
		/// Open, set text, close: null or empty text yields an empty self-closing element such as
		/// &lt;name/&gt;.
		/// </summary>
		private void IntSimpleNode(string aName, string aText)
		{
			OpenNode(aName);
			SetText(aText);
			CloseNode();
		}

		/// <summary>
		/// The alias is combined here and the result passed to OpenNode; the nameless CloseNode
		/// then closes it.
		/// </summary>
		private void IntSimpleNode(string aNsAlias, string aName, string aText)
		{
			OpenNode(CombineNsName(aNsAlias, aName));
			SetText(aText);
			CloseNode();
		}

		public void SimpleNode(string aName, string aText)
		{
			IntSimpleNode(aName, aText);
		}

		public void SimpleNode(string aNsAlias, string aName, string aText)
		{
			IntSimpleNode(aNsAlias, aName, aText);
		}

		/// <summary>
		/// The N variants write nothing at all for null or empty text, whereas SimpleNode writes an
		/// empty self-closing element.
		/// </summary>
		public void SimpleNodeN(string aName, string aText)
		{
			if ((Stuff.NotNullOrEmpty(aText)))
			{
				IntSimpleNode(aName, aText);
			}
		}

		public void SimpleNodeN(string aNsAlias, string aName, string aText)
		{
			if ((Stuff.NotNullOrEmpty(aText)))
			{
				IntSimpleNode(aNsAlias, aName, aText);
			}
		}

		/// <summary>
		/// Numeric overloads format through Stable.StableToString; the overloads with a
		/// fraction-digit count pass that count and the strictness flag through unchanged.
		/// </summary>
		public void SimpleNode(string aName, decimal aValue)
		{
			IntSimpleNode(aName, Stable.StableToString(aValue));
		}

		public void SimpleNode(string aName, decimal? aValue)
		{
			IntSimpleNode(aName, Stable.StableToString(aValue));
		}

		public void SimpleNodeN(string aName, decimal? aValue)
		{
			if (aValue != null)
			{
				IntSimpleNode(aName, Stable.StableToString(aValue.Value));
			}
		}

		public void SimpleNode(string aNsAlias, string aName, decimal aValue)
		{
			IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void SimpleNode(string aNsAlias, string aName, decimal? aValue)
		{
			IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void SimpleNodeN(string aNsAlias, string aName, decimal? aValue)
		{
			if (aValue != null)
			{
				IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue.Value));
			}
		}

		public void SimpleNode(string aName, decimal aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			IntSimpleNode(aName, Stable.StableToString(aValue, aFracDigitsCount, aStrictFracDigitsCount));
		}

		public void SimpleNode(string aName, decimal? aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			IntSimpleNode(aName, Stable.StableToString(aValue, aFracDigitsCount, aStrictFracDigitsCount));
		}

		public void SimpleNodeN(string aName, decimal? aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			if (aValue != null)
			{
				IntSimpleNode(aName, Stable.StableToString(aValue.Value, aFracDigitsCount, aStrictFracDigitsCount));
			}
		}

		public void SimpleNode(string aNsAlias, string aName, decimal aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue, aFracDigitsCount, aStrictFracDigitsCount));
		}

		public void SimpleNode(string aNsAlias, string aName, decimal? aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue, aFracDigitsCount, aStrictFracDigitsCount));
		}

		public void SimpleNodeN(string aNsAlias, string aName, decimal? aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			if (aValue != null)
			{
				IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue.Value, aFracDigitsCount, aStrictFracDigitsCount));
			}
		}

		public void SimpleNode(string aName, double aValue)
		{
			IntSimpleNode(aName, Stable.StableToString(aValue));
		}

		public void SimpleNode(string aName, double? aValue)
		{
			IntSimpleNode(aName, Stable.StableToString(aValue));
		}

		public void SimpleNodeN(string aName, double? aValue)
		{
			if (aValue != null)
			{
				IntSimpleNode(aName, Stable.StableToString(aValue.Value));
			}
		}

		public void SimpleNode(string aNsAlias, string aName, double aValue)
		{
			IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void SimpleNode(string aNsAlias, string aName, double? aValue)
		{
			IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void SimpleNodeN(string aNsAlias, string aName, double? aValue)
		{
			if (aValue != null)
			{
				IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue.Value));
			}
		}

		public void SimpleNode(string aName, int aValue)
		{
			IntSimpleNode(aName, Stable.StableToString(aValue));
		}

		public void SimpleNode(string aName, int? aValue)
		{
			IntSimpleNode(aName, Stable.StableToString(aValue));
		}

		public void SimpleNodeN(string aName, int? aValue)
		{
			if (aValue != null)
			{
				IntSimpleNode(aName, Stable.StableToString(aValue.Value));
			}
		}

		public void SimpleNode(string aNsAlias, string aName, int aValue)
		{
			IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void SimpleNode(string aNsAlias, string aName, int? aValue)
		{
			IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void SimpleNodeN(string aNsAlias, string aName, int? aValue)
		{
			if (aValue != null)
			{
				IntSimpleNode(aNsAlias, aName, Stable.StableToString(aValue.Value));
			}
		}

		public void SimpleNode(string aName, DateTime aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			IntSimpleNode(aName, Date2Str(aValue, aStdFormat));
		}

		/// <summary>
		/// A null date reaches SetText as null and so produces an empty self-closing element;
		/// SimpleNodeN would skip the node instead.
		/// </summary>
		public void SimpleNode(string aName, DateTime? aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			if (aValue != null)
			{
				IntSimpleNode(aName, Date2Str(aValue.Value, aStdFormat));
			}
			else
			{
				IntSimpleNode(aName, null);
			}
		}

		public void SimpleNodeN(string aName, DateTime? aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			if (aValue != null)
			{
				IntSimpleNode(aName, Date2Str(aValue.Value, aStdFormat));
			}
		}

		/// <summary>
		/// Custom format strings are applied with Stable.Culture.
		/// </summary>
		public void SimpleNode(string aName, DateTime aValue, string aFormat)
		{
			IntSimpleNode(aName, aValue.ToString(aFormat, Stable.Culture));
		}

		public void SimpleNode(string aName, DateTime? aValue, string aFormat)
		{
			if (aValue != null)
			{
				IntSimpleNode(aName, aValue.Value.ToString(aFormat, Stable.Culture));
			}
			else
			{
				IntSimpleNode(aName, null);
			}
		}

		public void SimpleNodeN(string aName, DateTime? aValue, string aFormat)
		{
			if (aValue != null)
			{
				IntSimpleNode(aName, aValue.Value.ToString(aFormat, Stable.Culture));
			}
		}

		public void SimpleNode(string aNsAlias, string aName, DateTime aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			IntSimpleNode(aNsAlias, aName, Date2Str(aValue, aStdFormat));
		}

		public void SimpleNode(string aNsAlias, string aName, DateTime? aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			if (aValue != null)
				IntSimpleNode(aNsAlias, aName, Date2Str(aValue.Value, aStdFormat));
			else
				IntSimpleNode(aNsAlias, aName, null);
		}

		public void SimpleNodeN(string aNsAlias, string aName, DateTime? aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			if (aValue != null)
				IntSimpleNode(aNsAlias, aName, Date2Str(aValue.Value, aStdFormat));
		}

		public void SimpleNode(string aNsAlias, string aName, DateTime aValue, string aFormat)
		{
			IntSimpleNode(aNsAlias, aName, aValue.ToString(aFormat, Stable.Culture));
		}

		public void SimpleNode(string aNsAlias, string aName, DateTime? aValue, string aFormat)
		{
			if (aValue != null)
				IntSimpleNode(aNsAlias, aName, aValue.Value.ToString(aFormat, Stable.Culture));
			else
				IntSimpleNode(aNsAlias, aName, null);
		}

		public void SimpleNodeN(string aNsAlias, string aName, DateTime? aValue, string aFormat)
		{
			if (aValue != null)
			{
				IntSimpleNode(aNsAlias, aName, aValue.Value.ToString(aFormat, Stable.Culture));
			}
		}

		/// <summary>
		/// YmdDefis yields year-month-day joined by hyphens, XsdDateTime adds the time and the zzz
		/// offset, and Russian or any unlisted value goes to Stable.StableToString.
		/// </summary>
		private static string Date2Str(DateTime aValue, XmlDateFormat aStdFormat)
		{
			switch (aStdFormat)
			{
			case XmlDateFormat.YmdDefis:
				return aValue.ToString("yyyy-MM-dd", Stable.Culture);

			case XmlDateFormat.XsdDateTime:
				return aValue.ToString("yyyy-MM-ddTHH:mm:sszzz", Stable.Culture);

			case XmlDateFormat.Russian:
			default:
				return Stable.StableToString(aValue);
			}
		}

		public void SimpleNode(string aName, bool aValue, XmlBoolFormat aStdFormat = XmlBoolFormat.B10)
		{
			IntSimpleNode(aName, Bool2Str(aValue, aStdFormat));
		}

		public void SimpleNode(string aName, bool? aValue, XmlBoolFormat aStdFormat = XmlBoolFormat.B10)
		{
			if (aValue != null)
				IntSimpleNode(aName, Bool2Str(aValue.Value, aStdFormat));
			else
				IntSimpleNode(aName, null);
		}

		/// <summary>
		/// Despite the N suffix, a non-nullable bool is always written.
		/// </summary>
		public void SimpleNodeN(string aName, bool aValue, XmlBoolFormat aStdFormat = XmlBoolFormat.B10)
		{
			IntSimpleNode(aName, Bool2Str(aValue, aStdFormat));
		}

		public void SimpleNodeN(string aName, bool? aValue, XmlBoolFormat aStdFormat = XmlBoolFormat.B10)
		{
			if (aValue != null)
				IntSimpleNode(aName, Bool2Str(aValue.Value, aStdFormat));
		}

		private static string Bool2Str(bool aValue, XmlBoolFormat aStdFormat)
		{
			switch (aStdFormat)
			{
			// Byn writes "y" or "n", TrueFalse "true" or "false"; B10 and any other value write "1" or "0".
			case XmlBoolFormat.Byn:
				return (aValue ? "y" : "n");

			case XmlBoolFormat.TrueFalse:
				return (aValue ? "true" : "false");

			case XmlBoolFormat.B10:
			default:
				return (aValue ? "1" : "0");
			}
		}

		private static string Bool2Str(bool? aValue, XmlBoolFormat aStdFormat)
		{
			if (aValue != null)
				return Bool2Str(aValue.Value, aStdFormat);

			return null;
		}

		/// <summary>
		/// Attributes are appended to the pending node, so they may still be added after SetText;
		/// only a child or a flushed start tag blocks them. The value is escaped by ShieldString,
		/// the name is not. A null value concatenates as empty, giving name="", which is what the
		/// DateTime? and bool? overloads write for null.
		/// </summary>
		private void IntAddAttribute(string aName, string aValue)
		{
			if (!HasTopNode())
			{
				throw new InvalidOperationException("Missing start node.");
			}

			var tn = TopNode();
			if (tn.HasSubNodes || tn.IsHeaderFlushed)
			{
				throw new InvalidOperationException("Attributes must be defined before text or subnodes set.");
			}
			tn.Attributes.Append(aName + "=\"" + ShieldString(aValue) + "\" ");
		}

		/// <summary>
		/// Skips null and empty strings, unlike IntAddAttribute, which writes an empty value.
		/// </summary>
		private void IntAddAttributeN(string aName, string aValue)
		{
			if (!Stuff.IsNullOrEmpty(aValue))
				IntAddAttribute(aName, aValue);
		}

		private void IntAddAttribute(string aNsAlias, string aName, string aValue)
		{
			IntAddAttribute(CombineNsName(aNsAlias, aName), aValue);
		}

		private void IntAddAttributeN(string aNsAlias, string aName, string aValue)
		{
			if (!Stuff.IsNullOrEmpty(aValue))
				IntAddAttribute(CombineNsName(aNsAlias, aName), aValue);
		}

		public void AddAttribute(string aName, string aValue)
		{
			IntAddAttribute(aName, aValue);
		}

		public void AddAttributeN(string aName, string aValue)
		{
			IntAddAttributeN(aName, aValue);
		}

		public void AddAttribute(string aNsAlias, string aName, string aValue)
		{
			IntAddAttribute(aNsAlias, aName, aValue);
		}

		public void AddAttributeN(string aNsAlias, string aName, string aValue)
		{
			IntAddAttributeN(aNsAlias, aName, aValue);
		}

		public void AddAttribute(string aName, decimal aValue)
		{
			IntAddAttribute(aName, Stable.StableToString(aValue));
		}

		public void AddAttribute(string aName, decimal? aValue)
		{
			IntAddAttribute(aName, Stable.StableToString(aValue));
		}

		public void AddAttributeN(string aName, decimal? aValue)
		{
			if (aValue != null)
			{
				IntAddAttribute(aName, Stable.StableToString(aValue.Value));
			}
		}

		public void AddAttribute(string aNsAlias, string aName, decimal aValue)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void AddAttribute(string aNsAlias, string aName, decimal? aValue)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void AddAttributeN(string aNsAlias, string aName, decimal? aValue)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue.Value));
			}
		}

		public void AddAttribute(string aNsAlias, string aName, decimal aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue, aFracDigitsCount, aStrictFracDigitsCount));
		}

		public void AddAttribute(string aNsAlias, string aName, decimal? aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue, aFracDigitsCount, aStrictFracDigitsCount));
		}

		public void AddAttributeN(string aNsAlias, string aName, decimal? aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue.Value, aFracDigitsCount, aStrictFracDigitsCount));
			}
		}

		public void AddAttribute(string aName, double aValue)
		{
			IntAddAttribute(aName, Stable.StableToString(aValue));
		}

		public void AddAttribute(string aName, double? aValue)
		{
			IntAddAttribute(aName, Stable.StableToString(aValue));
		}

		public void AddAttributeN(string aName, double? aValue)
		{
			if (aValue != null)
			{
				IntAddAttribute(aName, Stable.StableToString(aValue.Value));
			}
		}

		public void AddAttribute(string aNsAlias, string aName, double aValue)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void AddAttribute(string aNsAlias, string aName, double? aValue)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void AddAttributeN(string aNsAlias, string aName, double? aValue)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue.Value));
			}
		}

		public void AddAttribute(string aNsAlias, string aName, double aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue, aFracDigitsCount, aStrictFracDigitsCount));
		}

		public void AddAttribute(string aNsAlias, string aName, double? aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue, aFracDigitsCount, aStrictFracDigitsCount));
		}

		public void AddAttributeN(string aNsAlias, string aName, double? aValue, int aFracDigitsCount, bool aStrictFracDigitsCount)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue.Value, aFracDigitsCount, aStrictFracDigitsCount));
			}
		}

		public void AddAttribute(string aName, int aValue)
		{
			IntAddAttribute(aName, Stable.StableToString(aValue));
		}

		public void AddAttribute(string aName, int? aValue)
		{
			IntAddAttribute(aName, Stable.StableToString(aValue));
		}

		public void AddAttributeN(string aName, int? aValue)
		{
			if (aValue != null)
			{
				IntAddAttribute(aName, Stable.StableToString(aValue.Value));
			}
		}

		public void AddAttribute(string aNsAlias, string aName, int aValue)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void AddAttribute(string aNsAlias, string aName, int? aValue)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void AddAttributeN(string aNsAlias, string aName, int? aValue)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue.Value));
			}
		}

		public void AddAttribute(string aName, long aValue)
		{
			IntAddAttribute(aName, Stable.StableToString(aValue));
		}

		public void AddAttribute(string aName, long? aValue)
		{
			IntAddAttribute(aName, Stable.StableToString(aValue));
		}

		public void AddAttributeN(string aName, long? aValue)
		{
			if (aValue != null)
			{
				IntAddAttribute(aName, Stable.StableToString(aValue.Value));
			}
		}

		public void AddAttribute(string aNsAlias, string aName, long aValue)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void AddAttribute(string aNsAlias, string aName, long? aValue)
		{
			IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue));
		}

		public void AddAttributeN(string aNsAlias, string aName, long? aValue)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, Stable.StableToString(aValue.Value));
			}
		}

		public void AddAttribute(string aName, DateTime aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			IntAddAttribute(aName, Date2Str(aValue, aStdFormat));
		}

		public void AddAttribute(string aName, DateTime? aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			if (aValue != null)
			{
				IntAddAttribute(aName, Date2Str(aValue.Value, aStdFormat));
			}
			else
			{
				IntAddAttribute(aName, null);
			}
		}

		public void AddAttributeN(string aName, DateTime? aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			if (aValue != null)
			{
				IntAddAttribute(aName, Date2Str(aValue.Value, aStdFormat));
			}
		}

		public void AddAttribute(string aName, DateTime aValue, string aFormat)
		{
			IntAddAttribute(aName, aValue.ToString(aFormat, Stable.Culture));
		}

		public void AddAttribute(string aName, DateTime? aValue, string aFormat)
		{
			if (aValue != null)
			{
				IntAddAttribute(aName, aValue.Value.ToString(aFormat, Stable.Culture));
			}
			else
			{
				IntAddAttribute(aName, null);
			}
		}

		public void AddAttributeN(string aName, DateTime? aValue, string aFormat)
		{
			if (aValue != null)
			{
				IntAddAttribute(aName, aValue.Value.ToString(aFormat, Stable.Culture));
			}
		}

		public void AddAttribute(string aNsAlias, string aName, DateTime aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			IntAddAttribute(aNsAlias, aName, Date2Str(aValue, aStdFormat));
		}

		public void AddAttribute(string aNsAlias, string aName, DateTime? aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, Date2Str(aValue.Value, aStdFormat));
			}
			else
			{
				IntAddAttribute(aNsAlias, aName, null);
			}
		}

		public void AddAttributeN(string aNsAlias, string aName, DateTime? aValue, XmlDateFormat aStdFormat = XmlDateFormat.Russian)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, Date2Str(aValue.Value, aStdFormat));
			}
		}

		public void AddAttribute(string aNsAlias, string aName, DateTime aValue, string aFormat)
		{
			IntAddAttribute(aNsAlias, aName, aValue.ToString(aFormat, Stable.Culture));
		}

		public void AddAttribute(string aNsAlias, string aName, DateTime? aValue, string aFormat)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, aValue.Value.ToString(aFormat, Stable.Culture));
			}
			else
			{
				IntAddAttribute(aNsAlias, aName, null);
			}
		}

		public void AddAttributeN(string aNsAlias, string aName, DateTime? aValue, string aFormat)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, aValue.Value.ToString(aFormat, Stable.Culture));
			}
		}

		public void AddAttribute(string aName, bool aValue, XmlBoolFormat aStdFormat = XmlBoolFormat.B10)
		{
			IntAddAttribute(aName, Bool2Str(aValue, aStdFormat));
		}

		public void AddAttribute(string aName, bool? aValue, XmlBoolFormat aStdFormat = XmlBoolFormat.B10)
		{
			if (aValue != null)
			{
				IntAddAttribute(aName, Bool2Str(aValue.Value, aStdFormat));
			}
			else
			{
				IntAddAttribute(aName, null);
			}
		}

		public void AddAttributeN(string aName, bool? aValue, XmlBoolFormat aStdFormat = XmlBoolFormat.B10)
		{
			if (aValue != null)
			{
				IntAddAttribute(aName, Bool2Str(aValue.Value, aStdFormat));
			}
		}

		public void AddAttribute(string aNsAlias, string aName, bool aValue, XmlBoolFormat aStdFormat = XmlBoolFormat.B10)
		{
			IntAddAttribute(aNsAlias, aName, Bool2Str(aValue, aStdFormat));
		}

		public void AddAttribute(string aNsAlias, string aName, bool? aValue, XmlBoolFormat aStdFormat = XmlBoolFormat.B10)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, Bool2Str(aValue.Value, aStdFormat));
			}
			else
			{
				IntAddAttribute(aNsAlias, aName, null);
			}
		}

		public void AddAttributeN(string aNsAlias, string aName, bool aValue, XmlBoolFormat aStdFormat = XmlBoolFormat.B10)
		{
			IntAddAttribute(aNsAlias, aName, Bool2Str(aValue, aStdFormat));
		}

		public void AddAttributeN(string aNsAlias, string aName, bool? aValue, XmlBoolFormat aStdFormat = XmlBoolFormat.B10)
		{
			if (aValue != null)
			{
				IntAddAttribute(aNsAlias, aName, Bool2Str(aValue.Value, aStdFormat));
			}
		}

		/// <summary>
		/// Appends the text unescaped, followed by a separating space, for attributes already in
		/// serialized form; the same timing rules as AddAttribute apply.
		/// </summary>
		public void AddRawAttributesContent(string aContent)
		{
			if (!HasTopNode())
			{
				throw new InvalidOperationException("Missing start node.");
			}

			var tn = TopNode();
			if (tn.HasSubNodes || tn.IsHeaderFlushed)
			{
				throw new InvalidOperationException("Attributes must be defined before text or subnodes set.");
			}
			tn.Attributes.Append(aContent + " ");
		}

		/// <summary>
		/// Replaces any earlier text or CDATA on the node. Text must be set before any child is
		/// opened and while the start tag is still pending. Null or empty text leaves the element
		/// empty, so it closes as &lt;name/&gt;.
		/// </summary>
		public void SetText(string aValue)
		{
			if (!HasTopNode())
			{
				throw new InvalidOperationException("Missing start node.");
			}

			var tn = TopNode();
			if (tn.HasSubNodes)
			{
				throw new InvalidOperationException("In this realization, no text permitted on node with subnodes owned.");
			}
			if (tn.IsHeaderFlushed)
			{
				throw new InvalidOperationException("Too late to set text.");
			}
			tn.CData = false;
			tn.Text = aValue;
		}

		/// <summary>
		/// Sets CDATA mode even for null or empty content, so the element is written as
		/// &lt;name&gt;&lt;![CDATA[]]&gt;&lt;/name&gt; rather than self-closing.
		/// </summary>
		public void SetCData(string aValue)
		{
			if (!HasTopNode())
			{
				throw new InvalidOperationException("Missing start node.");
			}

			var tn = TopNode();
			if (tn.HasSubNodes)
			{
				throw new InvalidOperationException("In this realization, no text permitted on node with subnodes owned.");
			}
			if (tn.IsHeaderFlushed)
			{
				throw new InvalidOperationException("Too late to set text.");
			}
			tn.CData = true;
			tn.Text = aValue;
		}

		/// <summary>
		/// An empty value gives &lt;?target?&gt;; otherwise target and value are joined by one
		/// space. Neither part is escaped.
		/// </summary>
		public void InsertProcessingInstruction(string aTargetName, string aValue)
		{
			if (Stuff.IsNullOrEmpty(aValue))
			{
				InsertProcessingInstruction(aTargetName);
			}
			else
			{
				InsertProcessingInstruction(aTargetName + " " + aValue);
			}
		}

		/// <summary>
		/// Indented at the current depth, one level deeper than the enclosing element.
		/// </summary>
		public void InsertProcessingInstruction(string aContent)
		{
			BeforeNodeOpening();

			WriteLine(IndentSpace(fIndentLevel) + "<?" + aContent + "?>");
		}

		public void InsertCommentNode(string aContent)
		{
			BeforeNodeOpening();

			// The content is written verbatim between the markers, without escaping.
			WriteLine(IndentSpace(fIndentLevel) + "<!-- " + aContent + " -->");
		}

		/// <summary>
		/// Writes caller-supplied markup verbatim; with aEndWithEOL false the next output continues
		/// on the same line, and the position counters follow whatever line breaks the text
		/// contains.
		/// </summary>
		public void InsertRawNode(string aContent, bool aWithIndent, bool aEndWithEOL = true)
		{
			BeforeNodeOpening();

			if (aWithIndent)
			{
				Write(IndentSpace(fIndentLevel));
			}
			if (aEndWithEOL)
			{
				WriteLine(aContent);
			}
			else
			{
				Write(aContent);
			}
		}

		private void PushNode(string aNodeName)
		{
			// Grows the list only when every slot is in use; otherwise the slot above the top is
			// reused and each field reset, because it may still hold an element from earlier.
			if (fSPtr + 1 >= fStack.Count)
			{
				fStack.Add(new TNode());
			}
			fSPtr++;

			var tn = fStack[fSPtr];
			tn.Name = aNodeName;
			tn.Attributes.Clear();
			tn.CData = false;
			tn.Text = null;
			tn.IndentLevel = fIndentLevel;
			tn.HasSubNodes = false;
			tn.IsHeaderFlushed = false;
		}

		private void PopNode()
		{
			// Elements at or below the stack pointer saved by the current transaction belong to
			// the state a rollback must restore, so they cannot be closed while it is open. The
			// Base entry stores -1, which never blocks.
			if (fSPtr <= TopTransaction().StackPtr)
			{
				throw new InvalidOperationException("Deferred text transaction must be closed before exit the node where transaction was open.");
			}
			fSPtr--;
		}

		/// <summary>
		/// Writes the pending start tag once; repeated calls return early. For a node with children
		/// it writes the start tag and a line break, leaving the end tag to IntCloseNode. For a
		/// node without children it writes the complete element: self-closing when empty, otherwise
		/// start tag, escaped text or CDATA and end tag on one line.
		/// </summary>
		private void FlushTopNodeHeader(bool aWithClosingTag)
		{
			var tn = TopNode();
			if (tn.IsHeaderFlushed)
				return;

			if (Stuff.IsNullOrEmpty(tn.Text) && !tn.CData && !tn.HasSubNodes)
			{
				// IS EMPTY (no text & no subnodes)
				if (aWithClosingTag)
				{
					// Trim drops the space stored after the last attribute, so the tag ends as
					// x="1"/> rather than x="1" />.
					if (tn.Attributes.Length > 0)
						WriteLine(IndentSpace(tn.IndentLevel) + "<" + tn.Name + " " + tn.Attributes.ToString().Trim() + "/>");
					else
						WriteLine(IndentSpace(tn.IndentLevel) + "<" + tn.Name + "/>");
				}
				else
				{
					if (tn.Attributes.Length > 0)
						WriteLine(IndentSpace(tn.IndentLevel) + "<" + tn.Name + " " + tn.Attributes.ToString().Trim() + ">");
					else
						WriteLine(IndentSpace(tn.IndentLevel) + "<" + tn.Name + ">");
				}
			}
			else
			{
				// IS NOT EMPTY - (some text & / some subnodes)
				if (tn.Attributes.Length > 0)
					Write(IndentSpace(tn.IndentLevel) + "<" + tn.Name + " " + tn.Attributes.ToString().Trim() + ">");
				else
					Write(IndentSpace(tn.IndentLevel) + "<" + tn.Name + ">");

				if (tn.CData)
				{
					Write("<![CDATA[" + ShieldCDataString(tn.Text) + "]]>");
				}
				else if (!Stuff.IsNullOrEmpty(tn.Text))
				{
					Write(ShieldString(tn.Text));
				}

				// HasSubNodes here means the call came from BeforeNodeOpening, so only a line
				// break follows the start tag and the child's output comes next.
				if (tn.HasSubNodes)
				{
					WriteLine();
				}
				else
				{
					WriteLine("</" + tn.Name + ">");
				}
			}

			tn.IsHeaderFlushed = true;
		}

		/// <summary>
		/// Predicts, without writing, how many lines (rLine) and columns (rPos) the pending start
		/// tag and text of the top element would add, mirroring the string building in
		/// FlushTopNodeHeader. For a non-empty element it counts the start tag plus escaped text,
		/// stopping before the end tag. When rLine is non-zero, rPos counts from the start of the
		/// last line, since the escaping counters reset it at each line break.
		/// </summary>
		private void GetPositionDelta(bool aForEnd, out int rLine, out int rPos)
		{
			rLine = 0;
			rPos = 0;
			if (!HasTopNode())
			{
				return;
			}

			var tn = TopNode();
			if (tn.IsHeaderFlushed)
			{
				// Once the header is out, only the indentation of a child is predicted, and only
				// at the start of a line: with Space2 and the element at level 1, a following
				// child begins after 4 spaces.
				if (fLinePos == 0 && !aForEnd)
				{
					rPos += IndentSpaceLen(tn.IndentLevel + 1);
				}
				return;
			}

			if (Stuff.IsNullOrEmpty(tn.Text) && !tn.CData && !tn.HasSubNodes)
			{
				// IS EMPTY (no text & no subnodes)
				if (tn.Attributes.Length > 0)
				{
					// TrimmedAttributesLength subtracts the trailing space, matching the Trim in
					// FlushTopNodeHeader.
					int attrLen = TrimmedAttributesLength(tn.Attributes);

					rPos += IndentSpaceLen(tn.IndentLevel) + 1 + Stuff.XLength(tn.Name) + 1 + attrLen;
					if (!aForEnd)
					{
						rPos += 1;
					}
				}
				else
				{
					rPos += IndentSpaceLen(tn.IndentLevel) + 1 + Stuff.XLength(tn.Name) + 1;
				}
			}
			else
			{
				// IS NOT EMPTY - (some text & / some subnodes)
				if (tn.Attributes.Length > 0)
				{
					int attrLen = TrimmedAttributesLength(tn.Attributes);

					rPos += IndentSpaceLen(tn.IndentLevel) + 1 + Stuff.XLength(tn.Name) + 1 + attrLen + 1;
				}
				else
				{
					rPos += IndentSpaceLen(tn.IndentLevel) + 1 + Stuff.XLength(tn.Name) + 1;
				}

				if (tn.CData)
				{
					// 9 and 3 are the lengths of the CDATA opening and closing markers; the
					// content goes through the CDATA-aware counter so split ]]> sequences are
					// measured at their written length.
					rPos += 9;  // "<![CDATA["
					ShieldStringLengthAndPos_CData(tn.Text, ref rLine, ref rPos);
					rPos += 3;  // "]]>"
				}
				else if (!Stuff.IsNullOrEmpty(tn.Text))
				{
					ShieldStringLengthAndPos(tn.Text, false, ref rLine, ref rPos);
				}
			}
		}

		/// <summary>
		/// fTransPtr does not fall below 0 through PopTransaction, because the Base entry is never
		/// popped.
		/// </summary>
		private Transaction TopTransaction()
		{
			return fTransactions[fTransPtr];
		}

		/// <summary>
		/// Reuses an existing slot above the top when there is one, then snapshots the current
		/// context into it; the Keeper field is left as it was.
		/// </summary>
		private void PushTransaction(TransactionType aType)
		{
			Transaction transNode;
			if (fTransPtr + 1 >= fTransactions.Count)
			{
				transNode = new Transaction();
				fTransactions.Add(transNode);
			}
			else
			{
				transNode = fTransactions[fTransPtr + 1];
			}
			fTransPtr++;

			transNode.Type = aType;
			transNode.GetContextFrom(this);
		}

		/// <summary>
		/// With aRestoreContext set (rollback) the buffer is cut back to its recorded length and
		/// the routing flag, stack pointer, top node and counters return to their values at the
		/// start; without it (commit) only the entry is dropped. Example: a transaction started
		/// with 40 buffered characters and 120 more written inside is rolled back to a 40-character
		/// buffer.
		/// </summary>
		private void PopTransaction(bool aRestoreContext)
		{
			var transNode = TopTransaction();

			if (transNode.Type == TransactionType.Base)
			{
				return;
			}

			if (aRestoreContext)
			{
				fIsDeferredTextActive = transNode.IsDeferredTextActive;
				if (transNode.DeferredTextLength < fDeferredText.Length)
				{
					fDeferredText.Length = transNode.DeferredTextLength;
				}

				// Restores the top node's attributes, text and flags as they were, so attributes
				// added or a start tag flushed inside the transaction are undone together with the
				// buffered text.
				if (transNode.StackPtr <= fSPtr)
				{
					fSPtr = transNode.StackPtr;
					if (fSPtr >= 0)
						fStack[fSPtr].Assign(transNode.TopNode);
				}

				RestorePositionsFromTransactionBuffer(transNode);
			}

			fTransPtr--;
		}

		/// <summary>
		/// Switches output into the deferred buffer; text already buffered by an outer transaction
		/// stays and is protected by that transaction's recorded length.
		/// </summary>
		public void StartTransaction()
		{
			PushTransaction(TransactionType.DeferredNode);
			TopTransaction().Keeper = null;
			fIsDeferredTextActive = true;
		}

		/// <summary>
		/// Same as StartTransaction but returns a keeper linked to the new entry, for use in a
		/// using block.
		/// </summary>
		public TransactionKeeper StartAndKeepTransaction()
		{
			PushTransaction(TransactionType.DeferredNode);

			TransactionKeeper keeper = new TransactionKeeper(this);
			TopTransaction().Keeper = keeper;

			fIsDeferredTextActive = true;

			return keeper;
		}

		/// <summary>
		/// After EndXml or Terminate set Closed, the entry is dropped without the type check or any
		/// restore. Otherwise the top entry must be a caller transaction; its keeper is disarmed
		/// before the check, and after restoring the state a deferred file may be opened if this
		/// rollback uncovered UnknownFileName.
		/// </summary>
		public void RollbackTransaction()
		{
			if (fWriteMode == WriteMode.Closed)
			{
				PopTransaction(false);
			}
			else
			{
				var tNode = TopTransaction();
				tNode.DetachKeeper();
				if (tNode.Type != TransactionType.DeferredNode)
				{
					throw new InvalidOperationException("Unbalanced transaction rollback (closing transaction type does not match for previously open one).");
				}
				PopTransaction(true);
				CheckForResumeDeferredFileWriting();
			}
		}

		/// <summary>
		/// Pops without restoring, so the buffered text remains; only when Base is back on top is
		/// it written to the stream and buffering switched off. With nested transactions an inner
		/// commit therefore keeps its text in the buffer, and rolling back the outer one still
		/// discards it.
		/// </summary>
		public void CommitTransaction()
		{
			Transaction tNode = TopTransaction();
			tNode.DetachKeeper();
			if (tNode.Type != TransactionType.DeferredNode)
			{
				throw new InvalidOperationException("Unbalanced transaction rollback (closing transaction type does not match for previously open one).");
			}
			PopTransaction(false);
			CheckForResumeDeferredFileWriting();

			if (TopTransaction().Type == TransactionType.Base)
			{
				if (fDeferredText.Length > 0)
				{
					IntWriteTextToOutputStream(fDeferredText.ToString());
					fDeferredText.Clear();
				}
				fIsDeferredTextActive = false;
			}
		}

		/// <summary>
		/// Fires only in deferred-file mode with UnknownFileName on top and a name set: it creates
		/// the file, switches to ToFile, removes the UnknownFileName entry and writes everything
		/// buffered so far. While a caller transaction is on top it waits; Commit and Rollback call
		/// it again after popping.
		/// </summary>
		private void CheckForResumeDeferredFileWriting()
		{
			if (fWriteMode == WriteMode.ToFileDeferred && (TopTransaction().Type == TransactionType.UnknownFileName) && !Stuff.IsNullOrEmpty(fFileName))
			{
				fStream = new FileStream(fFileName, FileMode.Create);
				fWriter = new StreamWriter(fStream, Encoding);
				fWriteMode = WriteMode.ToFile;
				PopTransaction(false);

				IntWriteTextToOutputStream(fDeferredText.ToString());
				fDeferredText.Clear();
				fIsDeferredTextActive = false;
			}
		}

		/// <summary>
		/// DeferredTextLength is recorded as 0 when buffering is off, since the buffer is then
		/// empty: both the commit to Base and the deferred-file start clear it when they switch
		/// buffering off.
		/// </summary>
		private void StoreContextToTransactionBuffer(Transaction aTran)
		{
			aTran.IsDeferredTextActive = fIsDeferredTextActive;
			aTran.DeferredTextLength = (fIsDeferredTextActive) ? fDeferredText.Length : 0;
			aTran.StackPtr = fSPtr;

			if (HasTopNode())
			{
				// Clone (не ссылкой)
				aTran.TopNode.Assign(TopNode());
			}

			aTran.FilePos = fFilePos;
			aTran.LineNum = fLineNum;
			aTran.LinePos = fLinePos;
		}

		/// <summary>
		/// Used for the Base entry; StackPtr -1 means PopNode never refuses on its account.
		/// </summary>
		private static void StoreEmptyContextToTransactionBuffer(Transaction aTran)
		{
			aTran.IsDeferredTextActive = false;
			aTran.DeferredTextLength = 0;
			aTran.StackPtr = -1;
			aTran.TopNode = new TNode();

			aTran.FilePos = 0;
			aTran.LineNum = 0;
			aTran.LinePos = 0;
		}

		private void RestorePositionsFromTransactionBuffer(Transaction aTran)
		{
			fFilePos = aTran.FilePos;
			fLineNum = aTran.LineNum;
			fLinePos = aTran.LinePos;
		}

		/// <summary>
		/// Single funnel for all output: counters advance whether the text went to the buffer or
		/// the stream, so rollback can restore them and positions stay continuous when the buffer
		/// is written out later.
		/// </summary>
		private void Write(string aText)
		{
			if (fIsDeferredTextActive)
			{
				IntWriteTextToDeferredBuffer(aText);
			}
			else
			{
				IntWriteTextToOutputStream(aText);
			}
			RecalcPositions(aText);
		}

		private void WriteLine(string aText)
		{
			// Lines always end with CR LF, the sequence RecalcPositions treats as one line end.
			Write(aText + "\r\n");
		}

		private void WriteLine()
		{
			Write("\r\n");
		}

		private void IntWriteTextToDeferredBuffer(string aText)
		{
			fDeferredText.Append(aText);
		}

		private void IntWriteTextToOutputStream(string aText)
		{
			// Assumes a writer exists; in deferred-file mode this is only reached after
			// CheckForResumeDeferredFileWriting has created one.
			fWriter.Write(aText);
		}

		/// <summary>
		/// Counts each CR as a line end (a lone LF is not counted), then takes the column as the
		/// number of characters after the last CR or CRLF. Example: "ab\r\ncd" adds 6 to fFilePos
		/// and 1 to fLineNum, lastEOLPos moves from 2 to 3, so fLinePos becomes 6 - 3 - 1 = 2. Text
		/// with no CR only extends the column.
		/// </summary>
		private void RecalcPositions(string aText)
		{
			if (Stuff.IsNullOrEmpty(aText))
			{
				return;
			}
			int len = aText.Length;
			int eolCount = 0;
			int lastEOLPos = -1;
			for (int i = 0; i < len; i++)
			{
				if (aText[i] == '\r')
				{
					eolCount++;
					lastEOLPos = i;
				}
			}
			if (lastEOLPos >= 0 && lastEOLPos < len - 1 && aText[lastEOLPos + 1] == '\n')
			{
				lastEOLPos++;
			}

			fFilePos += len;
			fLineNum += eolCount;
			if (eolCount > 0)
			{
				fLinePos = len - lastEOLPos - 1;
			}
			else
			{
				fLinePos += len;
			}
		}

		/// <summary>
		/// Example: (ns, item) gives ns:item, an empty alias gives item, and an empty name gives
		/// null even when an alias is present.
		/// </summary>
		public static string CombineNsName(string aNsAlias, string aName)
		{
			if (Stuff.NotNullOrEmpty(aNsAlias) && Stuff.NotNullOrEmpty(aName))
			{
				return aNsAlias + ":" + aName;
			}
			else if (Stuff.NotNullOrEmpty(aName))
			{
				return aName;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Must stay in step with IndentSpaceLen, which the position prediction uses instead of
		/// building the string; a tab counts as one column there.
		/// </summary>
		private string IndentSpace(int aLevel)
		{
			switch (IndentType)
			{
			case EnIndentType.Space1:
				return new string(' ', aLevel);
			case EnIndentType.Space2:
				return new string(' ', 2 * aLevel);
			case EnIndentType.Space4:
				return new string(' ', 4 * aLevel);
			case EnIndentType.Space8:
				return new string(' ', 8 * aLevel);
			case EnIndentType.Tab:
				return new string('\t', aLevel);
			}
			return new string(' ', 2 * aLevel);
		}

		private int IndentSpaceLen(int aLevel)
		{
			switch (IndentType)
			{
			case EnIndentType.Space1:
				return aLevel;
			case EnIndentType.Space2:
				return 2 * aLevel;
			case EnIndentType.Space4:
				return 4 * aLevel;
			case EnIndentType.Space8:
				return 8 * aLevel;
			case EnIndentType.Tab:
				return aLevel;
			}
			return 2 * aLevel;
		}

		/// <summary>
		/// &amp; is replaced first so the entities introduced by the later replacements are not
		/// escaped again. NUL characters become spaces. With RemoveEOLs on and aKeepEOLs off, CRLF
		/// collapses to one space before lone CR and LF are replaced, so a pair never becomes two
		/// spaces. Example: a&lt;b &amp; "c" becomes a&amp;lt;b &amp;amp; &amp;quot;c&amp;quot;.
		/// </summary>
		private string ShieldString(string aString, bool aKeepEOLs = false)
		{
			if (String.IsNullOrEmpty(aString))
				return aString;

			string rslt = aString
				.Replace("&", "&amp;")
				.Replace("\"", "&quot;")
				.Replace("<", "&lt;")
				.Replace(">", "&gt;")
				.Replace("'", "&apos;");
			rslt = rslt.Replace('\0', ' ');
			if (RemoveEOLs && !aKeepEOLs)
			{
				rslt = rslt
					.Replace("\r\n", " ")
					.Replace('\r', ' ')
					.Replace('\n', ' ');
			}
			return rslt;
		}

		/// <summary>
		/// A ]]&gt; in the content would end the section early, so it is split: the first ]] stays
		/// in the current section, which is closed, and a new section begins holding the &gt;. NUL
		/// characters become spaces; line breaks are kept.
		/// </summary>
		private string ShieldCDataString(string aString)
		{
			if (String.IsNullOrEmpty(aString))
				return aString;

			string rslt = aString
				.Replace("]]>", "]]]]><![CDATA[>");
			rslt = rslt.Replace('\0', ' ');
			return rslt;
		}

		/// <summary>
		/// Character-by-character mirror of ShieldString's output length that also advances rLine
		/// and rPos for GetPositionDelta. Entity lengths: &amp;amp; 5, &amp;quot; 6, &amp;lt; and
		/// &amp;gt; 4, &amp;apos; 6. A CRLF counts 1 when line breaks are removed, else 2
		/// characters plus a new line with rPos reset to 0. Example: a&lt;b returns 6 and adds 6 to
		/// rPos.
		/// </summary>
		private int ShieldStringLengthAndPos(string aString, bool aKeepEOLs, ref int rLine, ref int rPos)
		{
			if (String.IsNullOrEmpty(aString))
				return 0;

			int aLen = aString.Length;
			int rslt = 0;
			for (int i = 0; i < aLen; i++)
			{
				char c = aString[i];
				switch (c)
				{
				case '&':
					rslt += 5;
					rPos += 5;
					break;
				case '\"':
					rslt += 6;
					rPos += 6;
					break;
				case '<':
					rslt += 4;
					rPos += 4;
					break;
				case '>':
					rslt += 4;
					rPos += 4;
					break;
				case '\'':
					rslt += 6;
					rPos += 6;
					break;

				case '\r':
					if ((i < aLen - 1) && aString[i + 1] == '\n')
					{
						i++;
						if (RemoveEOLs && !aKeepEOLs)
						{
							rslt += 1;
							rPos += 1;
						}
						else
						{
							rslt += 2;
							rLine += 1;
							rPos = 0;
						}
					}
					else
					{
						rslt += 1;
						if (RemoveEOLs && !aKeepEOLs)
						{
							rPos += 1;
						}
						else
						{
							rLine += 1;
							rPos = 0;
						}
					}
					break;
				case '\n':
					rslt += 1;
					if (RemoveEOLs && !aKeepEOLs)
					{
						rPos += 1;
					}
					else
					{
						rLine += 1;
						rPos = 0;
					}
					break;
				default:
					rslt++;
					rPos++;
					break;
				}
			}
			return rslt;
		}

		/// <summary>
		/// CDATA counterpart: line breaks are always kept, and each ]]&gt; counts 15, the length of
		/// its split form ]]]]&gt;&lt;![CDATA[&gt;.
		/// </summary>
		private int ShieldStringLengthAndPos_CData(string aString, ref int rLine, ref int rPos)
		{
			if (String.IsNullOrEmpty(aString))
				return 0;

			int aLen = aString.Length;
			int rslt = 0;
			for (int i = 0; i < aLen; i++)
			{
				char c = aString[i];
				switch (c)
				{
				case '\r':
					if ((i < aLen - 1) && aString[i + 1] == '\n')
					{
						i++;
						rslt += 2;
						rLine += 1;
						rPos = 0;
					}
					else
					{
						rslt++;
						rLine += 1;
						rPos = 0;
					}
					break;
				case '\n':
					rslt++;
					rLine += 1;
					rPos = 0;
					break;
				case ']':
					if (i < aLen - 2 && aString[i + 1] == ']' && aString[i + 2] == '>')
					{
						i += 2;
						rslt += 15;
						rPos += 15;
					}
					else
					{
						rslt++;
						rPos++;
					}
					break;
				default:
					rslt++;
					rPos++;
					break;
				}
			}
			return rslt;
		}

		/// <summary>
		/// Example: a stored attribute text of length 6 (x="1" plus its trailing space) gives 5; a
		/// length of 1 or 0 is returned unchanged.
		/// </summary>
		private static int TrimmedAttributesLength(StringBuilder aAttributes)
		{
			int rslt = aAttributes.Length;
			if (rslt > 1)
				rslt--;
			return rslt;
		}

		private void CalcLineNumAndPos(bool aForEnd, out FilePos rPos)
		{
			rPos.Line = fLineNum + 1;
			rPos.Pos = fLinePos + 1;
			int f = 0;
			int s = 0;
			GetPositionDelta(aForEnd, out f, out s);
			if (f > 0)
			{
				rPos.Line += f;
				rPos.Pos = s + 1;
			}
			else
			{
				rPos.Pos += s;
			}
		}

		/// <summary>
		/// aForEnd is passed through here; the LineNum and LinePos properties always use false.
		/// </summary>
		FilePos IFilePosProvider.GetPos(bool aForEnd)
		{
			FilePos rslt;
			CalcLineNumAndPos(aForEnd, out rslt);
			return rslt;
		}
	} // class XmlFormer
} // namespace DrasaVex.CoreLib.Xml
