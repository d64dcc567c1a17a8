/*
 * Tests saving and loading chart settings through Serializer. The settings are written as plain
 * XML of an appearance or as presets that carry a name, a description and a type, to streams or
 * text writers, and the tests also check that null targets and presets of another type are
 * refused. Changed builds a histogram appearance with settings changed at three levels of nesting,
 * and AssertChanged checks all four of them after loading. Filtered is a component whose preset
 * filter names a property it lacks; it is used to load a behaviour preset with reset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using Xunit;

namespace Tests
{
	public class ChartBaseTests
	{
		/// <summary>A histogram appearance with a changed setting at each level: its own, a child's, and a grandchild's.</summary>
		private static HistogramChartAppearance Changed()
		{
			HistogramChartAppearance histogram = new HistogramChartAppearance();
			histogram.ColumnIndex = 3;
			histogram.ColumnAppearance.ColumnSpacing = 0.5;
			histogram.LineAppearance.FillArea = true;
			histogram.LineAppearance.PE.Fill = Color.Blue;
			return histogram;
		}

		private static void AssertChanged(HistogramChartAppearance histogram)
		{
			Assert.Equal(3, histogram.ColumnIndex);
			Assert.Equal(0.5, histogram.ColumnAppearance.ColumnSpacing);
			Assert.True(histogram.LineAppearance.FillArea);
			// Colours are compared by ARGB value because Color equality also compares the name,
			// and a loaded colour may not carry the name that Color.Blue has.
			Assert.Equal(Color.Blue.ToArgb(), histogram.LineAppearance.PE.Fill.ToArgb());
		}

		[Fact]
		public void XmlRoundTripsChangedSettingsWithNestedAppearancesAsChildElements()
		{
			StringWriter writer = new StringWriter();
			Serializer.SaveAsXml(Changed(), writer);
			string xml = writer.ToString();
			// The expected fragments show nested appearances written as child elements, with their
			// changed settings as attributes.
			Assert.Contains("<ColumnAppearance ColumnSpacing=\"0.5\"", xml);
			Assert.Contains("<PE ", xml);

			HistogramChartAppearance loaded = new HistogramChartAppearance();
			// Loads into a fresh appearance without reset; all four changed values must come back.
			Serializer.LoadFromXml(loaded, xml, false);
			AssertChanged(loaded);
		}

		[Fact]
		public void PresetRoundTripsThroughAStreamAndKeepsItsHeader()
		{
			MemoryStream stream = new MemoryStream();
			Serializer.SavePreset(Changed(), stream, "Blue", "A blue line", PresetType.Appearance);
			// Rewinds the stream so that the header can be read from its start.
			stream.Position = 0;

			PresetInfo info = PresetInfo.LoadFromXml(stream, null);
			Assert.Equal("Blue", info.Name);
			Assert.Equal("A blue line", info.Description);
			Assert.Equal(PresetType.Appearance, info.PresetType);
			// Reading the header must leave the stream where it began, so that the same stream can
			// then be loaded whole.
			Assert.Equal(0, stream.Position);

			HistogramChartAppearance loaded = new HistogramChartAppearance();
			Serializer.LoadPreset(loaded, stream, false);
			AssertChanged(loaded);
		}

		[Fact]
		public void PresetOfAnotherTypeLoadsNothingAndANullTargetIsRefused()
		{
			StringWriter writer = new StringWriter();
			// The preset is saved with type All from a histogram appearance; loading it into a
			// Gantt appearance must leave that appearance's serialized XML unchanged.
			Serializer.SavePreset(Changed(), writer, "Histogram", null, PresetType.All);

			GanttChartAppearance gantt = new GanttChartAppearance();
			string before = Save(gantt);
			Serializer.LoadPreset(gantt, new StringReader(writer.ToString()), false);
			Assert.Equal(before, Save(gantt));

			// A null target is refused with an ArgumentException whose message begins with the
			// text shown; loading into null from a file path is refused too.
			ArgumentException error = Assert.Throws<ArgumentException>(() => Serializer.SavePreset(null, writer, "x", "y", PresetType.All));
			Assert.StartsWith("LE_PresetLoadTargetNull_Msg", error.Message);
			Assert.Throws<ArgumentException>(() => Serializer.LoadPreset(null, "preset.xml", false));
		}

		[Fact]
		public void LicenceAttributeCannotBeBuiltByAnUnsignedAssembly()
		{
			// Constructing the attribute here throws NotSupportedException.
			Assert.Throws<NotSupportedException>(() => new UltraLicenseAttribute("UltraChart"));
		}

		/// <summary>
		/// Serializes a target to an XML string so that its state before and after a load can be
		/// compared.
		/// </summary>
		private static string Save(object target)
		{
			StringWriter writer = new StringWriter();
			Serializer.SaveAsXml(target, writer);
			return writer.ToString();
		}

		/// <summary>A component whose preset filter names a behaviour property it lacks.</summary>
		public class Filtered : ISupportPresetSerialization
		{
			private readonly HistogramChartAppearance histogram = new HistogramChartAppearance();

			/// <summary>
			/// These attributes mark Histogram as inner content, so its settings are saved with the
			/// component even though the property has no setter.
			/// </summary>
			[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public HistogramChartAppearance Histogram { get { return this.histogram; } }

			object ISupportPresetSerialization.FilterDocument
			{
				get
				{
					// The filter's root element is named after the component type, and one
					// attribute lists two behaviour property names separated by a space; Removed
					// names no property of this class.
					XmlDocument document = new XmlDocument();
					XmlElement filter = document.CreateElement("Filtered");
					filter.SetAttribute("BehaviorProperties", "Removed Histogram");
					document.AppendChild(filter);
					return document;
				}
			}
		}

		[Fact]
		public void BehaviorPresetLoadsWithResetPastANameTheFilterCannotFind()
		{
			Filtered saved = new Filtered();
			saved.Histogram.ColumnIndex = 3;
			StringWriter writer = new StringWriter();
			Serializer.SavePreset(saved, writer, "Behavior", null, PresetType.Behavior);

			Filtered loaded = new Filtered();
			// Loads with reset; the name Removed, which the class lacks, does not stop Histogram
			// from loading, so ColumnIndex comes back as 3.
			Serializer.LoadPreset(loaded, new StringReader(writer.ToString()), true);
			Assert.Equal(3, loaded.Histogram.ColumnIndex);
		}
	}
}
