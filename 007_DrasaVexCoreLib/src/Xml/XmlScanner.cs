using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DrasaVex.CoreLib.Containers;

namespace DrasaVex.CoreLib.Xml
{
	public class XmlScanner: IDisposable
	{
		public enum EnTextType
		{
			None,
			Text,
			CData
		}

		public bool CollateLeafNodes = true;

		public bool TracePath;
		readonly StackOfAssignables<PathNode> fCurrentPath = new StackOfAssignables<PathNode>();

		private XmlReader fReader;
		private IXmlLineInfo fXmlLineInfo;
		private Stream fStream;
		private bool fCloseStreamOnEnd;

		private bool fPastEof;
		private bool fIsUnreadedNode;
		private int fLineNumber;
		private int fLinePosition;
		private int fLevel;
		private bool fDelayedPopInCurrentPath;

		bool fDelayedEndElement;
		bool fIsCollated;

		public readonly List<Attribute> Attributes = new List<Attribute>();

		public class Attribute
		{

			public string Name;
			public string LocalName;
			public string Prefix;
			public string NameSpaceURI;
			public string Value;

		}

		public class PathNode: IAssignable<PathNode>
		{
			public string Name;
			public string LocalName;
			public string Prefix;
			public string NameSpaceURI;
			public List<Attribute> Attributes;

			void IAssignable<PathNode>.AssignFrom(PathNode aSrc)
			{
				Name = aSrc.Name;
				LocalName = aSrc.LocalName;
				Prefix = aSrc.Prefix;
				NameSpaceURI = aSrc.NameSpaceURI;
				Attributes = aSrc.Attributes;
			}

			internal void AssignCopyOfAttributes(List<Attribute> aSrc)
			{
				Attributes = new List<Attribute>(aSrc);
			}
		}


		static readonly PathNode fStaticParentNode = new PathNode();

		public XmlScannerNodeType NodeType;
		public string Name;
		public string LocalName;
		public string Prefix;
		public string NameSpaceURI;
		public EnTextType TextType;
		public string Value;

		private XmlScanner(XmlReader aReader, Stream aInputStream, bool aCloseStreamOnEnd, string aFileName)
		{
			fReader = aReader;
			fXmlLineInfo = fReader as IXmlLineInfo;
			fStream = aInputStream;
			fCloseStreamOnEnd = aCloseStreamOnEnd;

			FileName = aFileName;
		}

		public string FileName;

		public static XmlScanner Create(string aFileName, XmlReaderSettings aSettings = null)
		{

			FileStream InStream = null;
			XmlReader Reader = null;

			InStream = new FileStream(aFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			try
			{
				// If the reader cannot be created, the stream is closed here, because no scanner
				// exists yet to own it.
				if (aSettings != null)
					Reader = XmlReader.Create(InStream, aSettings);
				else
					Reader = XmlReader.Create(InStream);
			}
			catch
			{
				InStream.Close();
				throw;
			}
			return new XmlScanner(Reader, InStream, true, aFileName);

		}

		public static XmlReaderSettings GetRegularSettings()
		{
			// CloseInput lets the reader close the file stream as well. Whitespace and comments
			// are dropped by the reader before SkipNonSignificant sees them.
			return new XmlReaderSettings {CloseInput = true, IgnoreComments = true, IgnoreWhitespace = true};
		}

		public ReadState State
		{
			get { return fReader.ReadState; }
		}

		public bool Eof
		{
			get { return fPastEof; }
		}

		public int LineNumber
		{
			get { return fLineNumber; }
		}

		public int LinePosition
		{
			get { return fLinePosition; }
		}

		public bool HasAttributes
		{
			get { return (Attributes.Count > 0); }
		}

		public XmlNameTable NameTable
		{
			get { return fReader.NameTable; }
		}

		public bool IsCollated
		{
			get { return fIsCollated; }
		}

		public int Level
		{
			get { return fLevel; }
		}

		public long FilePosition
		{
			// 0 when the scanner has no stream.
			get { return (fStream != null) ? fStream.Position: 0; }
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool aDisposing)
		{
			if (fReader != null)
			{
				fReader.Dispose();
				fReader = null;
				fXmlLineInfo = null;
			}
			if (fStream != null && fCloseStreamOnEnd)
			{
				fStream.Dispose();
				fStream = null;
			}
		}

		/// <summary>
		/// Unlike Dispose, this also marks the scanner past end, so later Read calls return false.
		/// The exception is a synthetic end that is still pending.
		/// </summary>
		public void Close()
		{
			if (fReader != null)
			{
				fReader.Close();
			}
			if (fStream != null && fCloseStreamOnEnd)
			{
				fStream.Close();
			}
			fPastEof = true;
		}

		public long FileSizeThreshold;
		public NoMoreType NoMoreReadReason;

		public enum NoMoreType
		{
			None,
			EofReached,
			FileSizeThresholdReached
		}
		public bool Read()
		{
			NodeType = XmlScannerNodeType.None;
			// A synthetic end tag that is still owed is returned before the end-of-file check. A
			// merged or empty element is therefore always closed, even when its end tag was the
			// last node in the file.
			if (fDelayedEndElement)
			{
				fDelayedEndElement = false;
				NodeType = XmlScannerNodeType.ElementEnd;
				fLevel--;
				return true;
			}
			if (fPastEof)
			{
				return false;
			}
			switch (fReader.ReadState)
			{
				case ReadState.Initial:
				case ReadState.Interactive:
					{
						// The path entry of an element that has just ended is dropped only now, on
						// the following call. While the caller handles the end tag, the ended
						// element is still on top of the path.
						CheckDelayedPop();
						bool isEmptyElement;
						// The look-ahead that found a child element left the reader on that child.
						// It is taken as the current node without advancing.
						if (fIsUnreadedNode)
						{
							fIsUnreadedNode = false;
							
						}
						else if (!SkipNonSignificant())
						{
							return false;
						}
						// Position is captured before any look-ahead below, so for a merged leaf
						// it still points at the element's start tag rather than at its text or
						// end tag.
						fLineNumber = fXmlLineInfo.LineNumber;
						fLinePosition = fXmlLineInfo.LinePosition;
						fIsCollated = false;
						switch (fReader.NodeType)
						{
							case XmlNodeType.Element:
								isEmptyElement = fReader.IsEmptyElement;
								LoadName(true);
								ReadAttributes();
								TextType = EnTextType.None;
								Value = null;
								fLevel++;
								// With merging on, <a>x</a> yields one ElementStart with Value "x"
								// and IsCollated true, then a synthetic ElementEnd on the next
								// call. An empty <a/> yields the same pair with Value null.
								if (CollateLeafNodes)
								{
									if (isEmptyElement)
									{
										NodeType = XmlScannerNodeType.ElementStart;
										PushTracingPath(true);
										fIsCollated = true;
										fDelayedEndElement = true;
										return true;
									}
									// Running out of input inside an open element is a format
									// error only at true end of file. Hitting the size threshold
									// just ends the scan quietly.
									if (!SkipNonSignificant())
									{
										if (NoMoreReadReason == NoMoreType.EofReached)
										{
											throw CreateXmlException("Ошибка формата XML: неожиданный конец файла.");
										}
										else
										{
											return false;
										}
									}
									switch (fReader.NodeType)
									{
										case XmlNodeType.Text:
										case XmlNodeType.CDATA:

											Value = fReader.Value;
											TextType = (fReader.NodeType == XmlNodeType.Text) ? EnTextType.Text: EnTextType.CData;
											if (!SkipNonSignificant())
											{
												if (NoMoreReadReason == NoMoreType.EofReached)
												{
													throw CreateXmlException("Ошибка формата XML: неожиданный конец файла.");
												}
												else
												{
													return false;
												}
											}
											switch (fReader.NodeType)
											{
												case XmlNodeType.EndElement:
													NodeType = XmlScannerNodeType.ElementStart;
													PushTracingPath(true);
													fIsCollated = true;
													fDelayedEndElement = true;
													return true;
												default:
													// Text followed by anything other than the end tag
													// is rejected, so merging never drops content.
													throw CreateXmlException("Некорректное содержимое файла XML: узел не может содержать и текст, и дочерние элементы (смешанное содержимое не поддерживается).");
											}
										case XmlNodeType.EndElement:
											NodeType = XmlScannerNodeType.ElementStart;
											PushTracingPath(true);
											fIsCollated = true;
											fDelayedEndElement = true;
											return true;
										// A child element follows. The start is returned unmerged
										// and the child is kept for the next call, so the path
										// entry stays until the real end tag.
										default:
											NodeType = XmlScannerNodeType.ElementStart;
											PushTracingPath(false);
											fIsUnreadedNode = true;
											return true;
									}
								}
								else
								{
									// Without merging, an empty element still gets a synthetic
									// ElementEnd, so every start is matched by exactly one end.
									if (isEmptyElement)
									{
										NodeType = XmlScannerNodeType.ElementStart;
										PushTracingPath(false);
										fDelayedEndElement = true;
									}
									else
									{
										NodeType = XmlScannerNodeType.ElementStart;
										PushTracingPath(false);
									}
									return true;
								}
							case XmlNodeType.EndElement:

								NodeType = XmlScannerNodeType.ElementEnd;
								LoadName(true);
								ClearAttributes();
								Value = null;
								TextType = EnTextType.None;
								fLevel--;
								// The path pop is delayed to the next Read so that path queries
								// still describe the element being closed.
								fDelayedPopInCurrentPath = true;
								return true;
							case XmlNodeType.Text:
								NodeType = XmlScannerNodeType.Text;
								Value = fReader.Value;
								TextType = EnTextType.Text;
								return true;
							case XmlNodeType.CDATA:
								NodeType = XmlScannerNodeType.CDATA;
								Value = fReader.Value;
								TextType = EnTextType.CData;
								return true;
							case XmlNodeType.Entity:
							case XmlNodeType.ProcessingInstruction:
							case XmlNodeType.DocumentType:
							case XmlNodeType.Notation:
								switch (fReader.NodeType)
								{
									case XmlNodeType.ProcessingInstruction:
										NodeType = XmlScannerNodeType.ProcessingInstruction;
										break;
									case XmlNodeType.DocumentType:
										NodeType = XmlScannerNodeType.DocumentType;
										break;
									case XmlNodeType.Entity:
										NodeType = XmlScannerNodeType.Entity;
										break;
									case XmlNodeType.Notation:
										NodeType = XmlScannerNodeType.Notation;
										break;
									default:
										NodeType = XmlScannerNodeType.None;
										break;
								}
								// Only the local name is kept for these nodes; prefix and
								// namespace are cleared.
								LoadName(false);
								ClearAttributes();
								TextType = EnTextType.None;
								Value = fReader.Value;
								return true;
							case XmlNodeType.EntityReference:
								throw CreateXmlException("Некорректное содержимое файла XML: узел EntityReference не поддерживается.");
							case XmlNodeType.DocumentFragment:
								throw CreateXmlException("Некорректное содержимое файла XML: узел DocumentFragment не поддерживается.");
							case XmlNodeType.SignificantWhitespace:
								NodeType = XmlScannerNodeType.SignificantWhitespace;
								Name = null;
								ClearAttributes();
								Value = fReader.Value;
								TextType = EnTextType.None;
								return true;
							case XmlNodeType.None:
								return false;
							default:
								throw CreateXmlException("Некорректное содержимое файла XML: узел данного типа не поддерживается.");
						}
					}
				
				// Closed, error and end-of-file reader states all end the scan without throwing.
				default:
					return false;
			}
		}

		/// <summary>
		/// Skips the rest of the current element, including its end tag, and leaves Level as it was
		/// before that element started. If a merged or empty element's synthetic end is pending,
		/// only that end is consumed.
		/// </summary>
		public void Skip()
		{
			if (fDelayedEndElement)
			{
				fDelayedEndElement = false;
				NodeType = XmlScannerNodeType.ElementEnd;
				fLevel--;
				return;
			}
			if (fPastEof)
			{
				return;
			}
			int LevelCounter;
			// With no size limit the reader's own Skip is used. With a limit, every read goes
			// through ReaderRead so the threshold is still checked while skipping.
			if (FileSizeThreshold <= 0)
			{
				// The reader is still on the start tag, so its Skip consumes the whole subtree.
				// The reader then stands on the following node, which the next Read takes without
				// advancing.
				if (!fIsUnreadedNode)
				{
					fReader.Skip();
					PopTracingPath();
					fLevel--;
					fIsUnreadedNode = true;
					return;
				}
				fIsUnreadedNode = false;
				// Counts from the pending child up to the current element's end tag. Non-empty
				// children are jumped with Skip, so the counter only ever meets the parent's end.
				LevelCounter = 1;
				if (fReader.NodeType == XmlNodeType.Element && !fReader.IsEmptyElement)
				{
					fReader.Skip();
				}
				else
				{
					if (!fReader.Read())
					{
						ResetToPastEof(NoMoreType.EofReached);
						return;
					}
				}
				while (!fReader.EOF)
				{
					switch (fReader.NodeType)
					{
						case XmlNodeType.Element:
							if (!fReader.IsEmptyElement)
							{
								fReader.Skip();
							}
							else if (!fReader.Read())
							{
								ResetToPastEof(NoMoreType.EofReached);
								return;
							}
							break;
						case XmlNodeType.EndElement:
							if (--LevelCounter <= 0)
							{
								PopTracingPath();
								fLevel--;
								return;
							}
							break;
						default:
							if (!fReader.Read())
							{
								ResetToPastEof(NoMoreType.EofReached);
								return;
							}
							break;
					}
				}
			}
			else
			{
				// LevelCounter counts open descendants. Example: after a pending non-empty child
				// it starts at 1; that child's end brings it to 0, and the parent's end brings it
				// to -1, which stops the loop.
				LevelCounter = 0;
				if (fIsUnreadedNode)
				{
					if (fReader.NodeType == XmlNodeType.Element && !fReader.IsEmptyElement)
					{
						LevelCounter = 1;
					}
					fIsUnreadedNode = false;
				}
				fLevel--;
				while (ReaderRead())
				{
					switch (fReader.NodeType)
					{
						case XmlNodeType.Element:
							if (!fReader.IsEmptyElement)
							{
								LevelCounter++;
							}
							break;
						case XmlNodeType.EndElement:
							if (--LevelCounter < 0)
							{
								return;
							}
							break;
					}
				}
				return;
			}
			ResetToPastEof(NoMoreType.EofReached);
		}

		public bool HasAttribute(string aLocalName, string aNameSpaceURI = null)
		{
			var Res = FindAttribute(aLocalName, aNameSpaceURI);
			return (Res != null);
		}

		public string StringAttribute(string aLocalName, string aNameSpaceURI = null)
		{
			var Res = FindAttribute(aLocalName, aNameSpaceURI);
			// A missing attribute and an empty one both give "". Use HasAttribute to tell them
			// apart.
			return (Res != null) ? Res.Value: "";
		}

		public bool AttributeValueIs(string aLocalName, string aValue, string aNameSpaceURI = null)
		{
			var Res = FindAttribute(aLocalName, aNameSpaceURI);
			return (Res != null && Res.Value == aValue);
		}

		/// <summary>
		/// A null namespace matches on local name alone, and the first match in document order
		/// wins.
		/// </summary>
		XmlScanner.Attribute FindAttribute(string aLocalName, string aNameSpaceURI = null)
		{
			var ThisAttributes = Attributes;
			if (ThisAttributes == null)
			{
				return null;
			}
			int AttrNum = ThisAttributes.Count;
			XmlScanner.Attribute ThisAttr;
			if (aNameSpaceURI == null)
			{
				for (int i = 0; i < AttrNum; i++)
				{
					ThisAttr = ThisAttributes[i];
					if (ThisAttr.LocalName == aLocalName)
					{
						return ThisAttr;
					}
				}
			}
			else
			{
				for (int i = 0; i < AttrNum; i++)
				{
					ThisAttr = ThisAttributes[i];
					if (ThisAttr.LocalName == aLocalName && ThisAttr.NameSpaceURI == aNameSpaceURI)
					{
						return ThisAttr;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Pushed path entries carry no attributes. Call this right after the element's start so
		/// its attributes stay available while inside it.
		/// </summary>
		public void SaveAttributesInTracingPath()
		{
			if (TracePath && fCurrentPath.HasItems())
			{
				fCurrentPath.TopValue.AssignCopyOfAttributes(Attributes);
			}
		}

		/// <summary>
		/// Builds "/a/b/c" from the path entries, going from index Count-1 down to 0. Returns null
		/// when path tracing is off.
		/// </summary>
		public string DumpPath()
		{
			String res = "";
			if (TracePath)
			{
				for (int i = fCurrentPath.Count() - 1; i >= 0; i--)
				{
					res += "/" + fCurrentPath.PeekAt(i).LocalName;
				}
				return res;
			}
			else
				return null;
		}

		public int CurrentPathCount()
		{
			return (fCurrentPath.Count());
		}

		public PathNode CurrentPathItem(int aIndex)
		{
			if (aIndex >= 0 && aIndex < fCurrentPath.Count())
				return fCurrentPath.PeekAt(aIndex);
			else
				return null;
		}

		public bool CompareLocalNamesTail(string aLocalName1, string aLocalName2, string aLocalName3, string aLocalName4,
		                                  string aLocalName5, string aLocalName6, string aLocalName7)
		{
			return
				ParentLocalName(1) == aLocalName1
				&& ParentLocalName(2) == aLocalName2
				&& ParentLocalName(3) == aLocalName3
				&& ParentLocalName(4) == aLocalName4
				&& ParentLocalName(5) == aLocalName5
				&& ParentLocalName(6) == aLocalName6
				&& ParentLocalName(7) == aLocalName7
				;
		}
		public bool CompareLocalNamesTail(string aLocalName1, string aLocalName2, string aLocalName3, string aLocalName4,
																	string aLocalName5, string aLocalName6)
		{
			return
				ParentLocalName(1) == aLocalName1
				&& ParentLocalName(2) == aLocalName2
				&& ParentLocalName(3) == aLocalName3
				&& ParentLocalName(4) == aLocalName4
				&& ParentLocalName(5) == aLocalName5
				&& ParentLocalName(6) == aLocalName6
				;
		}
		public bool CompareLocalNamesTail(string aLocalName1, string aLocalName2, string aLocalName3, string aLocalName4,
																	string aLocalName5)
		{
			return
				ParentLocalName(1) == aLocalName1
				&& ParentLocalName(2) == aLocalName2
				&& ParentLocalName(3) == aLocalName3
				&& ParentLocalName(4) == aLocalName4
				&& ParentLocalName(5) == aLocalName5
				;
		}
		public bool CompareLocalNamesTail(string aLocalName1, string aLocalName2, string aLocalName3, string aLocalName4
																	)
		{
			return
				ParentLocalName(1) == aLocalName1
				&& ParentLocalName(2) == aLocalName2
				&& ParentLocalName(3) == aLocalName3
				&& ParentLocalName(4) == aLocalName4
				;
		}
		public bool CompareLocalNamesTail(string aLocalName1, string aLocalName2, string aLocalName3)
		{
			return
				ParentLocalName(1) == aLocalName1
				&& ParentLocalName(2) == aLocalName2
				&& ParentLocalName(3) == aLocalName3
				;
		}
		public bool CompareLocalNamesTail(string aLocalName1, string aLocalName2)
		{
			return
				ParentLocalName(1) == aLocalName1
				&& ParentLocalName(2) == aLocalName2
				;
		}
		public bool CompareLocalNamesTail(string aLocalName1)
		{
			return
				ParentLocalName(1) == aLocalName1
				;
		}

		/// <summary>
		/// Indices outside the path give null, so a tail comparison against a shallower path fails
		/// unless the expected name is null too.
		/// </summary>
		string ParentLocalName(int aIndex)
		{
			if (aIndex >= 0 && aIndex < fCurrentPath.Count())
				return fCurrentPath.PeekAt(aIndex).LocalName;
			else
				return null;

		}



		/// <summary>
		/// Comments, whitespace, the declaration and document nodes are passed over. Returns false
		/// only when ReaderRead stops, after which NoMoreReadReason says why.
		/// </summary>
		bool SkipNonSignificant()
		{
			while (ReaderRead())
			{
				switch (fReader.NodeType)
				{
					case XmlNodeType.Comment:
					case XmlNodeType.Document:
					case XmlNodeType.Whitespace:
					case XmlNodeType.XmlDeclaration:
						continue;
				}
				return (true);
			}
			return (false);
		}

		/// <summary>
		/// aAllowNS is false for non-element nodes, which get only Name and LocalName.
		/// </summary>
		void LoadName(bool aAllowNS)
		{
			Name = fReader.Name;
			if (aAllowNS)
			{
				LocalName = fReader.LocalName;
				Prefix = fReader.Prefix;
				NameSpaceURI = fReader.NamespaceURI;
			}
			else
			{
				LocalName = fReader.LocalName;
				Prefix = null;
				NameSpaceURI = null;
			}
		}

		void ClearName()
		{
			Name = null;
			LocalName = null;
			Prefix = null;
			NameSpaceURI = null;
		}

		void ReadAttributes()
		{
			var myAttributes = Attributes;
			myAttributes.Clear();
			if (fReader.HasAttributes)
			{
				while (fReader.MoveToNextAttribute())
				{
					myAttributes.Add(new XmlScanner.Attribute
					{
							Name = fReader.Name, Value = fReader.Value,
							LocalName = fReader.LocalName, Prefix = fReader.Prefix, NameSpaceURI = fReader.NamespaceURI
					});
				}
				// Moves back from the last attribute to the element, so that IsEmptyElement and
				// the following Read behave as on the element itself.
				fReader.MoveToElement();
			}
		}

		void ClearAttributes()
		{
			if (Attributes.Count > 0)
			{
				Attributes.Clear();
			}
		}

		XmlException CreateXmlException(string aMessage, Exception aInnerException = null)
		{
			if (fXmlLineInfo != null)
			{
				return new XmlException(aMessage, aInnerException, fXmlLineInfo.LineNumber, fXmlLineInfo.LinePosition);
			}
			else
			{
				return new XmlException(aMessage, aInnerException);
			}
		}




		/// <summary>
		/// A single shared node is filled and pushed, and its Attributes are reset to null.
		/// SaveAttributesInTracingPath gives the top entry its own copy.
		/// </summary>
		void PushTracingPath(bool aIsLeaf)
		{
			if (TracePath)
			{
				fStaticParentNode.Name = Name;
				fStaticParentNode.LocalName = LocalName;
				fStaticParentNode.Prefix = Prefix;
				fStaticParentNode.NameSpaceURI = NameSpaceURI;
				fStaticParentNode.Attributes = null;
				fCurrentPath.Push(fStaticParentNode);

				// A leaf's entry is marked to be dropped at the next Read. This also clears a
				// pending drop left by an earlier end tag.
				fDelayedPopInCurrentPath = aIsLeaf;
			}

		}
		void PopTracingPath()
		{
			if (TracePath)
			{
				fCurrentPath.Drop();
			}
		}
		void CheckDelayedPop()
		{
			if (TracePath && fDelayedPopInCurrentPath)
			{
				fCurrentPath.Drop();
				fDelayedPopInCurrentPath = false;
			}

		}


		bool ReaderRead()
		{
		 // The threshold is checked against the stream's position before each read. Reading stops
		 // at the first read attempted after the position passes FileSizeThreshold; zero or less
		 // means no limit.
		 if (FileSizeThreshold > 0 && (fStream != null) && (fStream.Position > FileSizeThreshold))
		 {
			ResetToPastEof(NoMoreType.FileSizeThresholdReached);
			return (false);
		 }
		 if (!fReader.Read())
		 {
			ResetToPastEof(NoMoreType.EofReached);
			return (false);
		 }
		 return (true);
		}
		/// <summary>
		/// Level becomes -1 and the path is emptied, so no depth or path data survives the end of
		/// the scan.
		/// </summary>
		void ResetToPastEof(XmlScanner.NoMoreType aReason)
		{
		 fPastEof = true;
		 fLevel = -1;
		 fCurrentPath.Clear();
		 NoMoreReadReason = aReason;
		}
	}
}
