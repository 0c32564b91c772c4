/*
 * Keeps a static table of picture records ordered by number and saves it as an XML file in the
 * temporary cache folder. AddPicture stamps and stores entries, and Save writes the whole table
 * through WriteXml. Load replaces the table with what ReadXml and Parse rebuild from the file, and
 * Flush deletes the file and empties the table. Dates are written as DateTime.ToString text and
 * read back with DateTime.TryParse. Picture equality compares dates by that same text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System;
using System.Text;
using System.IO;
using Logger = Flush.Components.Logger;

class Versioning
{
	public class Picture
	{
		public string revision;
		public string filename;
		public long number;
		public DateTime date;

		/// <summary>
		/// Dates are compared by their string form, so values that differ only below the seconds
		/// shown by ToString count as equal. That matches what survives a write and a read.
		/// Arguments that are not a Picture fall back to reference equality.
		/// </summary>
		public override bool Equals (object o)
		{
			if(o is Versioning.Picture)
			{
				Versioning.Picture pic = o as Versioning.Picture;
				return (number == pic.number &&
					revision == pic.revision &&
					filename == pic.filename &&
					date.ToString() == pic.date.ToString());
			}
			return base.Equals (o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static bool operator == (Versioning.Picture lhs, Versioning.Picture rhs)
		{
			return lhs.Equals(rhs);
		}

		public static bool operator != (Versioning.Picture lhs, Versioning.Picture rhs)
		{
			return !lhs.Equals(rhs);
		}
	}
	
	static private string _path = Application.temporaryCachePath + "/versions.xml";
	static private StringBuilder _contents = new StringBuilder();
	static private SortedList<long, Picture> _dictionary = new SortedList<long, Picture>();
	
	static public void Save()
	{
		try
		{
			WriteXml();
		}
		catch(Exception ex)
		{
			Logger.LogWarning(ex.Message);
			Logger.LogError(ex.StackTrace);
		}
		
		_contents.Remove(0, _contents.Length);
	}
	
	static public void Flush()
	{
		try
		{
			File.Delete(_path);
			dictionary.Clear();
		}
		catch(Exception ex)
		{
			Logger.LogWarning(ex.StackTrace);
			Logger.LogError(ex.Message);
		}
	}
	
	static public bool Load()
	{
		try
		{
			// A file with no text makes ReadXml return null, so the table becomes null and Load
			// returns false. A thrown error, such as a missing file, malformed XML, a DTD or
			// duplicate numbers, keeps the previous table and deletes the file.
			_dictionary = ReadXml(_path);
		}
		catch(Exception ex)
		{
			Logger.LogWarning(ex.Message);
			Logger.LogError(ex.StackTrace);
			File.Delete(_path);
		}
		
		return _dictionary != null;
	}
	
	static public void AddPicture(Versioning.Picture pic)
	{
		// The caller's date is overwritten. The indexer replaces an existing entry with the same
		// number instead of throwing.
		pic.date = DateTime.Now;
		_dictionary[pic.number] = pic;
	}

	public void Test()
	{
		// Writes pictures numbered 0 to 4, saves them, reads the file back, and prints "error!" if
		// the count or any entry differs.
		for(int i = 0 ; i < 5 ; i++)
			AddPicture(new Versioning.Picture(){ revision = i.ToString(), filename = i + ".png", number = i});
		
		Save();
		
		SortedList<long, Picture> dic = ReadXml(_path);
		
		if(dic.Count != _dictionary.Count)
			Console.WriteLine("error!");
		
		foreach(KeyValuePair<long, Picture> kvp in dic)
		{
			Picture pic = _dictionary[kvp.Key];
			
			if(pic != kvp.Value)
			{
				Console.WriteLine("error!");
			}
		}
	}
	
	static public SortedList<long, Picture> dictionary
	{
		get
		{
			return _dictionary;
		}
	}

	static private void WriteXml()
	{
		XmlWriterSettings settings = new XmlWriterSettings();
		settings.IndentChars = "\t";
		settings.Indent = true;
		settings.NewLineChars = "\n";
		settings.Encoding = Encoding.UTF8;
		
		using(XmlWriter xml = XmlWriter.Create(_path, settings))
		{
			xml.WriteStartDocument();
			
			// <root>
			xml.WriteStartElement("pf", "root", "http://ns");
			
			// SortedList enumerates by key, so pictures are written in ascending number order.
			foreach(KeyValuePair<long, Picture> kvp in _dictionary)
			{
				xml.WriteStartElement("picture");
				xml.WriteAttributeString(null, "number", null, kvp.Key.ToString());
				xml.WriteAttributeString(null, "filename", null, kvp.Value.filename);
				xml.WriteAttributeString(null, "revision", null, kvp.Value.revision);
				// The date uses the current culture's default format, which the TryParse in
				// ParseAttributes reads back under that same culture.
				xml.WriteAttributeString(null, "date", null, kvp.Value.date.ToString());
				xml.WriteEndElement();
			}
			
			// </root>
			xml.WriteEndElement();
			xml.WriteEndDocument();
			xml.Flush();
		}
	}
	
	static private SortedList<long, Picture> ReadXml(string path)
	{
		SortedList<long, Picture> dic = null;
		
		using(StreamReader sr = File.OpenText(path))
		{
			string data = sr.ReadToEnd();
			
			if(data == null || data.Length == 0)
				return null;
			
			XmlReaderSettings settings = new XmlReaderSettings();
			// ProhibitDtd makes a document containing a DTD throw, and that exception reaches
			// Load's catch.
			settings.ProhibitDtd = true;
			settings.IgnoreWhitespace = true;
			settings.IgnoreComments = true;
			
			using(XmlReader reader = XmlReader.Create(new StringReader(data), settings))
			{
				_contents.Remove(0, _contents.Length);
				dic = Parse(reader);
			}
			
			sr.Close();
		}
		
		return dic;
	}
	
	static private SortedList<long, Picture> Parse(XmlReader reader)
	{
		SortedList<long, Picture> dic = new SortedList<long, Picture>();
		string name = string.Empty;
		
		while(reader.Read())
		{
			switch(reader.NodeType)
			{
			case XmlNodeType.Element:
				name = reader.Name;
				// Only elements named picture produce records; the root and all other nodes are
				// skipped.
				if(name == "picture")
				{
					Picture pic = ParseAttributes(reader);
					// Add throws on a repeated number, so a file with duplicate numbers fails the
					// whole load.
					dic.Add(pic.number, pic);
				}
				break;
			case XmlNodeType.Comment:
			case XmlNodeType.XmlDeclaration:
				break;
			case XmlNodeType.ProcessingInstruction:
				break;
			}
		}
		
		return dic;
	}
	
	static private Picture ParseAttributes(XmlReader reader)
	{
		if(!reader.HasAttributes)
			return null;
		
		Picture pic = new Picture();
		
		// Moves the reader across the element's attributes and ignores unknown names.
		while(reader.MoveToNextAttribute())
		{
			switch(reader.Name)
			{
			case "number":
				// TryParse writes the default on failure, so a non-numeric number leaves 0 and an
				// unreadable date leaves DateTime.MinValue.
				long.TryParse(reader.Value, out pic.number);
				break;
			case "filename":
				pic.filename = reader.Value;
				break;
			case "revision":
				pic.revision = reader.Value;
				break;
			case "date":
				DateTime.TryParse(reader.Value, out pic.date);
				break;
			}
		}
		
		return pic;
	}
}
