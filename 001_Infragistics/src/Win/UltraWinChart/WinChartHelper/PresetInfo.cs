using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	/// <summary>
	/// A preset's header: name, description, type and file; read from the &lt;PresetInfo/&gt; comment the serializer writes.
	/// </summary>
	public class PresetInfo
	{
		private string name;
		private string description;
		private PresetType presetType = PresetType.All;
		private FileInfo fileInfo;

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		public PresetType PresetType
		{
			get { return this.presetType; }
			set { this.presetType = value; }
		}

		public FileInfo FileInfo
		{
			get { return this.fileInfo; }
			set { this.fileInfo = value; }
		}

		/// <summary>
		/// Reads the header from the stream, then puts a seekable stream back where it was so the layout can be read.
		/// </summary>
		public static PresetInfo LoadFromXml(Stream stream, object target)
		{
			long position = stream.CanSeek ? stream.Position : 0;
			PresetInfo info = LoadFromXml(new StreamReader(stream, Encoding.UTF8, true, 1024, true), target);

			if (stream.CanSeek)
				stream.Position = position;

			return info;
		}

		/// <summary>
		/// Null when the text holds no well-formed header comment.
		/// </summary>
		public static PresetInfo LoadFromXml(TextReader reader, object target)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ConformanceLevel = ConformanceLevel.Fragment;

			try
			{
				using (XmlReader xml = XmlReader.Create(reader, settings))
				{
					while (xml.Read())
					{
						if (xml.NodeType == XmlNodeType.Element)
							return null;

						if (xml.NodeType != XmlNodeType.Comment || xml.Value.Trim().StartsWith("<PresetInfo") == false)
							continue;

						XmlDocument header = new XmlDocument();
						header.LoadXml(xml.Value);

						XmlElement element = header.DocumentElement;
						PresetInfo info = new PresetInfo();
						info.Name = element.GetAttribute("PresetName");
						info.Description = element.GetAttribute("PresetDescription");
						info.PresetType = (PresetType)Enum.Parse(typeof(PresetType), element.GetAttribute("PresetType"));
						return info;
					}
				}
			}
			catch (XmlException)
			{
			}

			return null;
		}
	}
}
