/*
 * Wraps an XmlWriter so that elements marked xsi:nil never reach the output. Each
 * WriteStartElement is held back as a pending item and written by FlushCurrentElementStart only
 * when other content arrives. If the first attribute of a pending element is nil, in a w3.org
 * namespace or with prefix xsi, the pending item is swapped for the NIL_ELEMENT sentinel, the
 * attribute's value and end are dropped, and the end element clears the sentinel without writing
 * anything.
 */
using System;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Shared
{

   public class NilFilteringXmlWriter : XmlWriter
   {

      private readonly XmlWriter _underlyingWriter;

      /// <summary>
      /// Null when no start tag is pending, NIL_ELEMENT while a nil element is being dropped,
      /// otherwise the start tag not yet passed to the underlying writer.
      /// </summary>
      private DelayedWriteItem _startedElement;

      public NilFilteringXmlWriter(XmlWriter underlyingWriter)
      {
         this._underlyingWriter = underlyingWriter;
      }

      public void Dispose()
      {
         this._underlyingWriter.Dispose();
      }

      public override string LookupPrefix(string ns)
      {
         // The pending element's namespace isn't declared to the underlying writer yet, so its
         // prefix is answered from the pending item.
         if (this._startedElement != null && this._startedElement.Namespace == ns)
         {
            return this._startedElement.Prefix;
         }
         return this._underlyingWriter.LookupPrefix(ns);
      }

      public override void WriteStartElement(string prefix, string localName, string ns)
      {
         // A still-pending parent is written first, so nesting order is kept.
         FlushCurrentElementStart();
         _startedElement = new DelayedWriteItem { Prefix = prefix, LocalName = localName, Namespace = ns };
      }

      public override void WriteEndElement()
      {
         // Trace for an Owner element with xsi:nil set to true: its start is held, the nil
         // attribute turns it into the sentinel, the value and attribute end are dropped, and this
         // branch clears it, so Owner never appears.
         if (_startedElement == NIL_ELEMENT)
         {
            _startedElement = null;
         }
         else
         {
            // An element with no content is flushed and closed here, so it still appears as an
            // empty element.
            FlushCurrentElementStart();
            _underlyingWriter.WriteEndElement();
         }
      }

      public override void WriteFullEndElement()
      {
         if (_startedElement == NIL_ELEMENT)
         {
            _startedElement = null;
         }
         else
         {
            FlushCurrentElementStart();
            _underlyingWriter.WriteFullEndElement();
         }
      }

      public override void WriteStartAttribute(string prefix, string localName, string ns)
      {
         // No pending element means the attribute belongs to an element already written, so it
         // passes straight through.
         if (_startedElement == null)
         {
            _underlyingWriter.WriteStartAttribute(prefix, localName, ns);
         }
         else if (_startedElement == NIL_ELEMENT)
         {
            return;
         }
         else
         {
            // Only the first attribute is checked: any other attribute flushes the start tag,
            // after which a later nil attribute takes the pass-through branch above and is
            // written.
            if (localName == "nil" && (ns.StartsWith("http://www.w3.org") || prefix == "xsi"))
            {
               _startedElement = NIL_ELEMENT;
            }
            else
            {
               FlushCurrentElementStart();
               _underlyingWriter.WriteStartAttribute(prefix, localName, ns);
            }
         }
      }

      public override void WriteEndAttribute()
      {
         // Drops the end of the nil attribute, whose start was never passed on.
         if (_startedElement != NIL_ELEMENT)
         {
            _underlyingWriter.WriteEndAttribute();
         }
      }

      public override WriteState WriteState
      {
         get
         {
            // While a start tag is pending, callers are told the writer is inside an element, as
            // if the tag had been written.
            if (_startedElement != null && _underlyingWriter.WriteState != WriteState.Attribute)
            {
               return WriteState.Element;
            }
            return _underlyingWriter.WriteState;
         }
      }

      public override void WriteString(string text)
      {
         // The nil attribute's value arrives here and is dropped; text for a normal element
         // flushes its start tag first.
         if (_startedElement != NIL_ELEMENT)
         {
            FlushCurrentElementStart();
            _underlyingWriter.WriteString(text);
         }
      }

      public override void WriteStartDocument()
      {
         _underlyingWriter.WriteStartDocument();
      }

      public override void WriteStartDocument(bool standalone)
      {
         _underlyingWriter.WriteStartDocument(standalone);
      }

      public override void WriteEndDocument()
      {
         _underlyingWriter.WriteEndDocument();
      }

      public override void WriteDocType(string name, string pubid, string sysid, string subset)
      {
         _underlyingWriter.WriteDocType(name, pubid, sysid, subset);
      }

      public override void WriteCData(string text)
      {
         // Each content method below flushes a pending start tag first, so content lands inside
         // its element in call order.
         FlushCurrentElementStart();
         _underlyingWriter.WriteCData(text);
      }

      public override void WriteComment(string text)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteComment(text);
      }

      public override void WriteProcessingInstruction(string name, string text)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteProcessingInstruction(name, text);
      }

      public override void WriteEntityRef(string name)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteEntityRef(name);
      }

      public override void WriteCharEntity(char ch)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteCharEntity(ch);
      }

      public override void WriteWhitespace(string ws)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteWhitespace(ws);
      }

      public override void WriteSurrogateCharEntity(char lowChar, char highChar)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteSurrogateCharEntity(lowChar, highChar);
      }

      public override void WriteChars(char[] buffer, int index, int count)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteChars(buffer, index, count);
      }

      public override void WriteRaw(char[] buffer, int index, int count)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteRaw(buffer, index, count);
      }

      public override void WriteRaw(string data)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteRaw(data);
      }

      public override void WriteBase64(byte[] buffer, int index, int count)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteBase64(buffer, index, count);
      }

      public override void WriteBinHex(byte[] buffer, int index, int count)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteBinHex(buffer, index, count);
      }

      public override void Close()
      {
         // Unlike Flush, this passes straight through and does not write a pending start tag.
         _underlyingWriter.Close();
      }

      public override void Flush()
      {
         // Writes any pending start tag before flushing, so the underlying writer holds everything
         // written so far.
         FlushCurrentElementStart();
         _underlyingWriter.Flush();
      }

      public override void WriteNmToken(string name)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteNmToken(name);
      }

      public override void WriteName(string name)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteName(name);
      }

      public override void WriteQualifiedName(string localName, string ns)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteQualifiedName(localName, ns);
      }

      public override void WriteValue(object value)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteValue(value);
      }

      public override void WriteValue(string value)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteValue(value);
      }

      public override void WriteValue(bool value)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteValue(value);
      }

      public override void WriteValue(DateTime value)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteValue(value);
      }

      public override void WriteValue(double value)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteValue(value);
      }

      public override void WriteValue(float value)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteValue(value);
      }

      public override void WriteValue(decimal value)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteValue(value);
      }

      public override void WriteValue(int value)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteValue(value);
      }

      public override void WriteValue(long value)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteValue(value);
      }

      public override void WriteAttributes(XmlReader reader, bool defattr)
      {
         // Attributes copied from a reader flush the start tag first, so they bypass the nil
         // check.
         FlushCurrentElementStart();
         _underlyingWriter.WriteAttributes(reader, defattr);
      }

      public override void WriteNode(XmlReader reader, bool defattr)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteNode(reader, defattr);
      }

      public override void WriteNode(System.Xml.XPath.XPathNavigator navigator, bool defattr)
      {
         FlushCurrentElementStart();
         _underlyingWriter.WriteNode(navigator, defattr);
      }

      public override XmlWriterSettings Settings
      {
         // Settings, XmlSpace and XmlLang come straight from the underlying writer.
         get
         {
            return _underlyingWriter.Settings;
         }
      }

      public override XmlSpace XmlSpace
      {
         get
         {
            return _underlyingWriter.XmlSpace;
         }
      }

      public override String XmlLang
      {
         get
         {
            return _underlyingWriter.XmlLang;
         }
      }

      private void FlushCurrentElementStart()
      {
         // Passes the held arguments to the underlying writer and clears the pending state.
         if (_startedElement != null)
         {
            _underlyingWriter.WriteStartElement(_startedElement.Prefix, _startedElement.LocalName,
                                               _startedElement.Namespace);

            _startedElement = null;
         }
      }

      /// <summary>
      /// Sentinel compared by reference only; its fields are left null.
      /// </summary>
      private static readonly DelayedWriteItem NIL_ELEMENT = new DelayedWriteItem();

      /// <summary>
      /// Holds the arguments of a WriteStartElement call until the start tag is flushed.
      /// </summary>
      internal class DelayedWriteItem
      {

         public String Prefix;

         public String LocalName;

         public String Namespace;

      }

   }

}
