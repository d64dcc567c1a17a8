/*
 * Saves a component's designer-visible property values as XML and loads them back through
 * TypeDescriptor reflection, with optional preset filtering. Each public static entry point builds
 * a Serializer around the target, sets its PresetType, and calls WriteLayoutToXml or
 * ReadLayoutFromXml. Writing then recurses through WriteProperties, and reading recurses through
 * ProcessXmlData. Element names carry tag prefixes taken from TagPrefixAttribute on the declaring
 * assembly. Reading registers the prefixes of loaded assemblies that fail the IsSignedByMicrosoft
 * check, so prefixed names parse without namespace declarations. A filter document from
 * ISupportPresetSerialization narrows which properties are written, read or reset, depending on
 * PresetType.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Text;

namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	/// <summary>
	/// Each instance serves a single save or load call. It holds the target and the preset type
	/// that GetFilteredProperties consults, and the static methods drop it once the call finishes.
	/// </summary>
	public class Serializer
	{
        #region static methods
		
        /// <summary>
        /// Reads the preset header and then the layout from the same opened file, and applies the
        /// layout to target. When reset is true, filtered properties are reset before values are
        /// applied.
        /// </summary>
        public static void LoadPreset(object target, string filePath, bool reset)
		{			
			PresetInfo info = null;
			if (target == null)
			{
				throw new ArgumentException("LE_PresetLoadTargetNull_Msg", "target");
			}
			FileStream fileStream = null;
			try
			{
				fileStream = File.OpenRead(filePath);
				info = PresetInfo.LoadFromXml(fileStream, target);
			}
			finally
			{
				// The layout read sits in finally, so it runs whenever the file opened, even if
				// PresetInfo.LoadFromXml threw. In that case info stays null, presetType keeps its
				// All default, and the original exception propagates after the stream is closed.
				if (fileStream != null)
				{
					Serializer serializer = new Serializer(target);
					if (info != null)
					{
						serializer.presetType = info.PresetType;
					}					
					serializer.ReadLayoutFromXml(serializer.GetXmlReader(fileStream), reset);
					fileStream.Close();
					fileStream = null;
					serializer = null;
				}
			}
		}

        /// <summary>
        /// Unlike the file-path overload, a null target or stream returns silently instead of
        /// throwing. Both PresetInfo.LoadFromXml and the layout reader are handed the same stream
        /// object.
        /// </summary>
        public static void LoadPreset(object target, Stream xtw, bool reset)
        {
            if (target == null || xtw == null)
            {
                return;
            }
            PresetInfo info = PresetInfo.LoadFromXml(xtw, target);
            Serializer serializer = new Serializer(target);
            if (info != null)
            {
                serializer.presetType = info.PresetType;
            }
            serializer.ReadLayoutFromXml(serializer.GetXmlReader(xtw), reset);
            serializer = null;
        }

        /// <summary>
        /// The reader is drained once into a string, so the preset-info pass and the layout pass
        /// each parse their own independent copy of the text.
        /// </summary>
        public static void LoadPreset(object target, TextReader reader, bool reset)
        {
            // The reader is consumed before the null check on target, so a null target still
            // leaves the reader at its end.
            string xml = reader != null ? reader.ReadToEnd() : null;
            if (target == null || reader == null)
            {
                return;
            }
            Serializer serializer = new Serializer(target);
            PresetInfo info = PresetInfo.LoadFromXml(new StringReader(xml), target);
            if (info != null)
            {
                serializer.presetType = info.PresetType;
            }
            serializer.ReadLayoutFromXml(serializer.GetXmlReader(xml), reset);
            serializer = null;
        }

		#endregion //static methods
		
		#region Private members

		/// <summary>
		/// The object whose properties are written or filled; WriteProperties and ProcessXmlData
		/// start from it and then recurse into its property values.
		/// </summary>
		private object target;

		/// <summary>
		/// Chooses which branch GetFilteredProperties takes. It defaults to All when no preset
		/// header was found or set.
		/// </summary>
		private PresetType presetType = PresetType.All;		
		
		#endregion //Private members	

		#region Ctor

		internal Serializer(object target)
		{
			this.target = target;			
		}
		#endregion //Ctor

		#region Properties
		
		/// <summary>
		/// Returns the filter document only when target implements ISupportPresetSerialization and
		/// its FilterDocument is an XmlDocument; otherwise null, which turns filtering off.
		/// </summary>
		private XmlDocument Exclusions
		{
			get
			{
				if (target is ISupportPresetSerialization)
					return ((ISupportPresetSerialization)target).FilterDocument as XmlDocument;
				return null;
			}
		}

		private PresetType PresetType
		{
			get
			{
				return this.presetType;
			}
			set
			{
				this.presetType = value;
			}
		}

		/// <summary>
		/// Builds the PresetInfo header text that WriteLayoutToXml stores as an XML comment.
		/// Example: name "Dark", desc null, PresetType.Appearance gives &lt;PresetInfo
		/// PresetName="Dark"  PresetType="Appearance" /&gt;, with an empty slot left between the
		/// two spaces.
		/// </summary>
		private string GetPresetHeader(string name, string desc, PresetType presetType)
		{						
			string PresetName = (name != null && name.Length > 0) ? string.Format("PresetName=\"{0}\"", name) : string.Empty;
			string PresetDescription = (desc != null && desc.Length > 0) ? string.Format("PresetDescription=\"{0}\"", desc) : string.Empty;
			string PresetType = string.Format("PresetType=\"{0}\"", Enum.GetName(typeof(Infragistics.Win.UltraWinChart.WinChartHelper.PresetType), presetType));
			return string.Format(@"<PresetInfo {0} {1} {2} />", PresetName, PresetDescription, PresetType);
		}

        /// <summary>
        /// Resolves an element's prefix and local name to a Type, used when ProcessXmlData must
        /// create a new collection item. Non-IComponent targets always get null.
        /// </summary>
        private Type GetTypeFromPrefix(string prefix, string objectName)
        {
            Type type = null;
            IComponent component = target as IComponent;
            if (component != null)
            {
                // Try to find the source type in the Infragistics assemblies first and
                // then in non-Microsoft assemblies.
                //
                type = TryFindTypeInAssemblies(prefix, objectName, true);
                if (type != null)
                    return type;

                // This second pass searches the same assemblies as the first pass, except that
                // those passing IsSignedByInfragistics now go through the IsSignedByMicrosoft test
                // like any other assembly.
                type = TryFindTypeInAssemblies(prefix, objectName, false);
            }
            return type;
        }
        /// <summary>
        /// Returns null instead of an empty array when the assembly declares no prefixes, so
        /// callers only need a null check.
        /// </summary>
        private static TagPrefixAttribute[] GetTagPrefixAttributes(Assembly assembly)
        {
            // The tag prefixes are attributes on the assembly. This allows for
            // searching for objects in any assemblies that contain registered tag prefixes.
            //
            if (assembly != null)
            {
                TagPrefixAttribute[] registeredPrefixes =
                    assembly.GetCustomAttributes(typeof(TagPrefixAttribute), true) as
                    TagPrefixAttribute[];
                if (registeredPrefixes != null && registeredPrefixes.Length > 0)
                    return registeredPrefixes;
            }
            return null;
        }

        /// <summary>
        /// Collects every TagPrefix declared on the assembly in attribute order. The result is null
        /// when there are none.
        /// </summary>
        private static string[] GetAllAssemblyPrefixes(Assembly assembly)
        {
            string[] prefixes = null;
            if (assembly != null)
            {
                Attribute[] customAttributes = assembly.GetCustomAttributes(typeof(TagPrefixAttribute), true) as Attribute[];
                TagPrefixAttribute tagPrefixAttr = null;
                if (customAttributes != null && customAttributes.Length > 0)
                {
                    prefixes = new string[customAttributes.Length];
                    for (int i = 0; i < customAttributes.Length; i++)
                    {
                        tagPrefixAttr = customAttributes[i] as TagPrefixAttribute;
                        prefixes[i] = tagPrefixAttr.TagPrefix;
                    }
                }
            }
            return prefixes;
        }

        /// <summary>
        /// Picks the prefix for objectType's namespace from its assembly's TagPrefixAttributes. It
        /// returns an empty string when the assembly has none, so callers add ":" only to a
        /// non-empty result.
        /// </summary>
        private string GetTagPrefixForType(Type objectType)
        {
            string tagPrefix = "";
            // The assembly may hold several tag prefixes; the namespace
            // is compared to get the correct prefix for an object's namespace.
            Assembly assembly = Assembly.GetAssembly(objectType);
            if (assembly != null)
            {
                Attribute[] customAttributes = assembly.GetCustomAttributes(typeof(TagPrefixAttribute), true) as Attribute[];
                if (customAttributes != null && customAttributes.Length > 0)
                {
                    TagPrefixAttribute tagPrefixAttr = null;

                    // If there are multiple attributes, get the one that corresponds to the 
                    // serialized object's namespace.
                    //
                    if (customAttributes.Length > 1)
                    {
                        // If no attribute matches the namespace, the loop ends with the last
                        // attribute still assigned, so that attribute's prefix is used.
                        foreach (Attribute a in customAttributes)
                        {
                            tagPrefixAttr = a as TagPrefixAttribute;

                            if (tagPrefixAttr != null && tagPrefixAttr.NamespaceName == objectType.Namespace)
                                break;
                        }
                    }
                    else
                        tagPrefixAttr = customAttributes[0] as TagPrefixAttribute;

                    if (tagPrefixAttr != null)
                        tagPrefix = tagPrefixAttr.TagPrefix;
                }
            }
            return tagPrefix;
        }

        /// <summary>
        /// Prefix of the target's own type, used for the root element name and as the default
        /// prefix for collection items without one.
        /// </summary>
        private string TagPrefix
        {
            get
            {
                if (target == null)
                    return string.Empty;

                return GetTagPrefixForType(target.GetType());
            }
        }

        /// <summary>
        /// Namespace of the target's runtime type, or an empty string when there is no target.
        /// </summary>
        private string TargetNamespace
        {
            get
            {
                if (this.Target == null)
                    return string.Empty;

                return this.Target.GetType().Namespace;
            }
        }

        private string GetTargetNamespaceForType(Type objectType)
        {
            return objectType.Namespace;
        }

        private object Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }

		#endregion //Properties

        /// <summary>
        /// Writes every property of target, ignoring any filter document and passing
        /// serializeAllValues as true. The writer is neither flushed nor closed here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public static void SaveAsXml(object target, System.IO.TextWriter writer)
        {
            if (target == null || writer == null)
            {
                return;
            }
            Serializer serializer = new Serializer(target);
            XmlTextWriter xtw = new XmlTextWriter(writer);
            xtw.Formatting = Formatting.Indented;
            // Passing string.Empty writes an empty XML comment where a preset header would
            // normally go.
            serializer.WriteLayoutToXml( xtw, string.Empty, null, true ); //Exclusions - supply null to avoid the
                                                    //filtering so that all properties get saved
		}

        /// <summary>
        /// Writes target to the file named by presetInfo.FileInfo, with presetInfo's header as the
        /// leading comment. If the file can't be opened, the exception is swallowed and nothing is
        /// written.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public static void SaveAsXml(object target, PresetInfo presetInfo)
        {
            if (presetInfo == null || presetInfo.FileInfo == null || target == null)
            {
                return;
            }

            XmlTextWriter xtw = null;
            try
            {
                xtw = new XmlTextWriter(presetInfo.FileInfo.FullName, Encoding.UTF8);
            }
            catch (Exception)
            {
            }
            if (xtw == null)
            {
                return;
            }
            xtw.Formatting = Formatting.Indented;
            Serializer serializer = new Serializer(target);
            // PresetType isn't copied from presetInfo, so filtering uses the All default while the
            // header still records presetInfo.PresetType.
            serializer.WriteLayoutToXml( 
                    xtw,
                    serializer.GetPresetHeader(presetInfo.Name, presetInfo.Description, presetInfo.PresetType));
            xtw.Close();
        }

        /// <summary>
        /// Saves the required preset
        /// </summary>
        public static void SavePreset(object target, TextWriter textWriter, string name, string desc, Infragistics.Win.UltraWinChart.WinChartHelper.PresetType presetType)
        {
            // Unlike the SaveAsXml overloads, null arguments throw here. The message argument is a
            // resource-style key, not readable text.
            if (target == null)
            {
                throw new ArgumentException("LE_PresetLoadTargetNull_Msg", "target");
            }
            if (textWriter == null)
            {
                throw new ArgumentException("LE_PresetLoadStreamNull_Msg", "textWriter");
            }
			// The XmlTextWriter is neither flushed nor closed, so the caller's TextWriter may
			// still hold buffered output.
			XmlTextWriter xtw = new XmlTextWriter(textWriter);
			xtw.Formatting = Formatting.Indented;
			
			Serializer serializer = new Serializer(target);
			serializer.PresetType = presetType;
			serializer.WriteLayoutToXml( 
				xtw, 
				serializer.GetPresetHeader(name, desc, presetType));
			serializer = null;
		}		

		/// <summary>
		/// Writes UTF-8 to the caller's stream. It flushes at the end but doesn't close the stream,
		/// which stays open for the caller.
		/// </summary>
		public static void SavePreset(object target, Stream fileStream, string name, string desc, PresetType presetType)
		{
			if (target == null)
			{
				throw new ArgumentException("LE_PresetLoadTargetNull_Msg", "target");
			}
			if (fileStream == null)
			{
				throw new ArgumentException("LE_PresetLoadStreamNull_Msg", "fileStream");
			}
			Serializer serializer = new Serializer(target);
			XmlTextWriter xtw = new XmlTextWriter(fileStream, Encoding.UTF8);			
			xtw.Formatting = Formatting.Indented;
			serializer.PresetType = presetType;
			serializer.WriteLayoutToXml(xtw, serializer.GetPresetHeader(name, desc, presetType));
			xtw.Flush();
			serializer = null;
			xtw = null;
		}

		/// <summary>
		/// Creates or overwrites fileName, then writes and closes it. If the writer can't be
		/// created, the exception propagates and nothing is written.
		/// </summary>
		public static void SavePreset(object target, string fileName, string name, string desc, PresetType presetType)
		{
			if (target == null)
			{
				throw new ArgumentException("LE_PresetLoadTargetNull_Msg", "target");
			}
			XmlTextWriter xtw = null;

			try
			{
				xtw = new XmlTextWriter(fileName, Encoding.UTF8);
				xtw.Formatting = Formatting.Indented;
			}
			finally
			{
				// Writing happens in finally only when the writer was created; a failed
				// constructor leaves xtw null and skips it.
				if (xtw != null)
				{
					Serializer serializer = new Serializer(target);
					serializer.PresetType = presetType;
					serializer.WriteLayoutToXml( 
						xtw,
						serializer.GetPresetHeader(name, desc, presetType));
					xtw.Flush();
					xtw.Close();
					serializer = null;
				}
			}
		}

		/// <summary>
		/// Default write path: it filters by the target's Exclusions document and uses
		/// serializeAllValues false.
		/// </summary>
		private void WriteLayoutToXml( XmlTextWriter xmlWriter, string commentNode )
		{
			WriteLayoutToXml(xmlWriter, commentNode, this.Exclusions);
		}

        private void WriteLayoutToXml(XmlTextWriter xmlWriter, string commentNode, XmlDocument filterDoc)
        {
            WriteLayoutToXml(xmlWriter, commentNode, filterDoc, false);
        }

		/// <summary>
		/// Writes the XML declaration, the comment, a root element named prefix:TypeName, and the
		/// recursive property content. A null writer returns before any output.
		/// </summary>
		private void WriteLayoutToXml(XmlTextWriter xmlWriter, string commentNode, XmlDocument filterDoc, bool serializeAllValues)
		{
            // The root is named after the target's runtime type, so ReadLayoutFromXml must search
            // for the same prefix:TypeName, or fall back to a base type.
            string allPrefixes = this.TagPrefix;

            if (allPrefixes != null && allPrefixes.Length > 0)
                allPrefixes += ":";
			// write the document header nodes
			if (xmlWriter == null)
			{
				return;
			}
			xmlWriter.WriteStartDocument();
			// Storing the header as a comment keeps it out of the element tree that ProcessXmlData
			// walks.
			xmlWriter.WriteComment(commentNode);
			xmlWriter.WriteStartElement(allPrefixes + this.target.GetType().Name);
			XmlNode filterNode = filterDoc != null ? filterDoc.DocumentElement : null;
			WriteProperties(xmlWriter, this.target, filterNode, serializeAllValues);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteEndDocument();
		}
		/// <summary>
		/// Writes one InnerProperty-mode property as a child element named after the property, with
		/// the property's value as content.
		/// </summary>
		private void WriteInnerProperty(XmlTextWriter xmlWriter, PropertyDescriptor prop, object component, XmlNode filterNode, bool serializeAllValues)
		{
			xmlWriter.WriteStartElement(prop.Name);
			WriteProperties(xmlWriter, prop.GetValue(component), filterNode, serializeAllValues);
			xmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Writes component as XML content. A collection becomes one child element per non-null
		/// item, an Image becomes base64 PNG text, and anything else becomes attributes for simple
		/// properties, followed by child elements for inner properties.
		/// </summary>
		private void WriteProperties(XmlTextWriter xmlWriter, object component, XmlNode filterNode, bool serializeAllValues)
		{
			if (component == null)
			{
				return;
			}

            // Attributes must be written before any child element opens, so inner properties are
            // held here and written after every attribute.
            Queue innerProperties = new Queue();
            
            // write the nodes
            if (component is ICollection)
            {
                // The target object is an ICollection.  We need to serialize
                // each of the children in the collection.
                ICollection lst = component as ICollection;
                // The collection is copied into an array first, so writing each item never
                // enumerates the live collection.
                object[] lstItems = new object[lst.Count];
                lst.CopyTo(lstItems, 0);
                for (int i = 0; i < lstItems.Length; i++)
                {
                    object lstItem = lstItems[i];
                    if (lstItem != null)
                    {
                        // Make sure we're getting the prefix for the type of the lstItem, and not the current type
                        string lstItemTagPrefix = this.GetTagPrefixForType(lstItem.GetType());

                        if ( lstItemTagPrefix != null && lstItemTagPrefix.Length > 0 )
                            lstItemTagPrefix += ":"; 

                        // Each item's element is named with the prefix for the item's own type,
                        // which can differ from the collection owner's prefix.
                        xmlWriter.WriteStartElement(lstItemTagPrefix + lstItem.GetType().Name);
                        this.WriteProperties(xmlWriter, lstItem, filterNode, serializeAllValues);
                        xmlWriter.WriteEndElement();
                    }
                }
            }
            else if (component is Image)
            {
                // ok, an image was found, convert it to PNG format and store it as a base64 encoded
                // string
                Image img = (Image)component;

                using (MemoryStream ms = new MemoryStream())
                {
                    img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    byte[] imgBA = ms.ToArray();
                    // The base64 text is written as the element's content, after any attributes
                    // already written for it.
                    xmlWriter.WriteBase64(imgBA, 0, imgBA.Length); // need to do this since
                    // other attributes have already been written..
                }
            }
            else
            {
                // With a null filterNode this is every TypeDescriptor property; otherwise it is
                // the preset-filtered subset.
                PropertyDescriptorCollection props = GetFilteredProperties(component, filterNode);
                if (props != null)
                {
                    foreach (PropertyDescriptor prop in props)
                    {
                        if (prop != null)
                        {
                            //Use the PersistenceModeAttribute to see
                            //if the object should be serialized as
                            //an attribute or as tag inside the element
                            bool useInnerProperty = false;
                            // A property with no PersistenceModeAttribute is treated as an
                            // attribute rather than an inner element.
                            PersistenceModeAttribute persistenceAttribute = prop.Attributes[typeof(PersistenceModeAttribute)] as PersistenceModeAttribute;
                            if (persistenceAttribute != null)
                            {
                                useInnerProperty = (persistenceAttribute.Mode == PersistenceMode.InnerProperty);
                            }

                            // Hidden properties and those whose ShouldSerializeValue is false are
                            // skipped here, before serializeAllValues is consulted below.
                            if ((prop.SerializationVisibility != DesignerSerializationVisibility.Hidden)
                                                        && prop.ShouldSerializeValue(component))
                            {
                                if (useInnerProperty)
                                {
                                    XmlNode subNode = null;
                                    
                                    // The filter for the inner property is the first descendant of
                                    // the current filter node whose name matches the property, at
                                    // any depth.
                                    if (filterNode != null)
                                        subNode = filterNode.SelectSingleNode("descendant::" + prop.Name);

                                    // The inner properties are put into the innerProperties queue so that
                                    // they are written in order after the attributes
                                    if (prop != null)
                                        innerProperties.Enqueue(new object[] { prop, component, subNode });
                                }
                                else
                                {
                                    // Content-visibility properties are flattened into attributes
                                    // named Property-Child, which ProcessXmlData splits back on
                                    // '-'.
                                    if (prop.SerializationVisibility == DesignerSerializationVisibility.Content)
                                    {
                                        if (prop.ShouldSerializeValue(component) || serializeAllValues)
                                        {
                                            // prop.GetValue(component) is re-evaluated for each
                                            // child property and each check instead of being held
                                            // in a local.
                                            foreach (PropertyDescriptor childProp in prop.GetChildProperties(prop.GetValue(component)))
                                            {
                                                if (childProp.SerializationVisibility == DesignerSerializationVisibility.Visible)
                                                {
                                                    if (childProp.ShouldSerializeValue(prop.GetValue(component)) || serializeAllValues)
                                                    {
                                                        if (childProp.Converter.CanConvertTo(typeof(string)))
                                                        {
                                                            try
                                                            {
                                                                // A child whose value or conversion throws
                                                                // NullReferenceException is left out; other
                                                                // exceptions still propagate.
                                                                xmlWriter.WriteAttributeString(prop.Name + "-" + childProp.Name, childProp.Converter.ConvertToInvariantString(childProp.GetValue(prop.GetValue(component))));
                                                            }
                                                            catch (NullReferenceException)
                                                            {
                                                                // if an exception is caught the attribute is skipped
                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (prop.ShouldSerializeValue(component) || serializeAllValues)
                                        {
                                            if (prop.Converter.CanConvertTo(typeof(string)))
                                            {
                                                xmlWriter.WriteAttributeString(prop.Name, prop.Converter.ConvertToInvariantString(prop.GetValue(component)));
                                            }
                                        }
                                    }

                                }

                            }
                        }
                    }
                }
            }

            // Queued inner properties are written in the order they were found, each with the
            // filter sub-node found for it.
            if (innerProperties != null && innerProperties.Count > 0)
            {
                while (innerProperties.Count > 0)
                {
                    object[] objs = innerProperties.Dequeue() as object[];
                    this.WriteInnerProperty(xmlWriter,
                                objs[0] as PropertyDescriptor, objs[1],
                                objs[2] as XmlNode, serializeAllValues);
                }
			}
		}

		/// <summary>
		/// Returns the properties of component that the filter node allows for the current
		/// PresetType. Exclusions, BehaviorProperties and AppearanceProperties are each
		/// space-separated property names, and a first name of "*" means "no restriction". With no
		/// filter node, every property is returned unchanged.
		/// </summary>
		private PropertyDescriptorCollection GetFilteredProperties(object component, XmlNode filterNode)
		{
			if (component == null)
			{
				return null;
			}
			string[] excludedProps, behaviorProps, appearanceProps;
			excludedProps = behaviorProps = appearanceProps = null;

			PropertyDescriptorCollection propDescriptors = TypeDescriptor.GetProperties(component);
			// A mutable copy of all properties, used as the result whenever the selected branch
			// doesn't replace it.
			ArrayList props = new ArrayList(propDescriptors);
			ArrayList appProps = null;
			ArrayList behProps = null;

			if (filterNode != null)
			{
				if (filterNode.Attributes != null && filterNode.Attributes.Count > 0)
				{
					XmlAttribute exclusions = filterNode.Attributes["Exclusions"];
					if (exclusions != null)
					{
						// Split on a single space, so doubled spaces yield empty names; those
						// don't resolve and are dropped.
						excludedProps = exclusions.Value.Split(' ');
					}
					exclusions = filterNode.Attributes["BehaviorProperties"];
					if (exclusions != null)
					{
						behaviorProps = exclusions.Value.Split(' ');
					}
					exclusions = filterNode.Attributes["AppearanceProperties"];
					if (exclusions != null)
					{
						appearanceProps = exclusions.Value.Split(' ');
					}
				}

				// For example, AppearanceProperties="BackColor Font" on a component that has both
				// properties gives appProps [BackColor, Font].
				if (appearanceProps != null && appearanceProps.Length > 0 && appearanceProps[0] != "*")
				{
					appProps = new ArrayList();
					for (int i = 0; i < appearanceProps.Length; i++)
					{						
						// Names that don't resolve on this component are dropped here, as they
						// are in the behavior list below.
						PropertyDescriptor prop = propDescriptors[appearanceProps[i]];
						if (prop != null)
						{
							appProps.Add(prop);
						}
					}
				}

				if (behaviorProps != null && behaviorProps.Length > 0 && behaviorProps[0] != "*")
				{
					behProps = new ArrayList();
					for (int i = 0; i < behaviorProps.Length; i++)
					{
						PropertyDescriptor prop = propDescriptors[behaviorProps[i]];
						if (prop != null)
						{
							behProps.Add(prop);
						}
					}
				}

				// Example: AppearanceProperties="BackColor Font", BehaviorProperties="Enabled",
				// Exclusions="Font". All gives BackColor, Font, Enabled, then Font is removed;
				// Behavior gives Enabled; Appearance gives BackColor, Font, then Font is removed.
				switch (this.PresetType)
				{
					// If no appearance list applies, All keeps every property, even when a
					// behavior list exists.
					case PresetType.All:
						if (appProps != null)
						{
							props = appProps;
							if (behProps != null)
							{
								foreach (PropertyDescriptor behProp in behProps)
								{
									if (!props.Contains(behProp))
									{
										props.Add(behProp);
									}
								}
							}
						}				
						break;
					// If no behavior list applies, Behavior keeps every property.
					case PresetType.Behavior:
						if (behProps != null)
						{
							props = behProps;
						}
						break;
					case PresetType.Appearance:
						if (appProps != null)
						{
							props = appProps;
						}
						// When appearance is unrestricted, Appearance means everything except the
						// behavior properties, so those are removed from the full list.
						if (appearanceProps == null || (appearanceProps.Length <= 1 && appearanceProps[0] == "*"))
						{
							if (behProps != null && behProps.Count > 0)
							{
								for (int i = 0; i < behProps.Count; i++)
								{
									props.Remove(behProps[i]);
								}
							}
						}
						break;
				}
				// Each excluded name is looked up on the full descriptor set. A name that doesn't
				// resolve gives null, and Remove finds nothing to remove.
				if (excludedProps != null && excludedProps.Length > 0)
				{
					for (int i = 0; i < excludedProps.Length; i++)
					{
						props.Remove(propDescriptors[excludedProps[i]]);
					}
				}

				// A filter node always yields a new collection, even when no attribute narrowed
				// it.
				return new PropertyDescriptorCollection(props.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]);
			}
			return propDescriptors;
		}

        /// <summary>
        /// Applies an XML layout from stream to target without any filter document, whatever
        /// target's Exclusions contain. A null target or stream returns silently.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public static void LoadFromXml(object target, System.IO.Stream stream, bool reset)
        {

            if (target == null || stream == null)
            {
                return;
            }

            Serializer serializer = new Serializer(target);
            XmlTextReader xtr = serializer.GetXmlReader(stream);

            if (xtr != null)
            {
                serializer.ReadLayoutFromXml(xtr, reset, null);
            }
		}

        /// <summary>
        /// Same as the stream overload, but parses XmlFragment as text; null or empty text does
        /// nothing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public static void LoadFromXml(object target, string XmlFragment, bool reset)
        {
            if (target == null || XmlFragment == null || XmlFragment.Length == 0)
            {
                return;
            }

            Serializer serializer = new Serializer(target);
            XmlTextReader xtr = serializer.GetXmlReader(XmlFragment);

            if (xtr != null)
            {
                serializer.ReadLayoutFromXml(xtr, reset, null);
                serializer = null;
            }
        }

        /// <summary>
        /// Parses stream, which may be any type GetXmlReader accepts, into a document. It gives
        /// null when the input type isn't handled or the XML fails to load.
        /// </summary>
        internal XmlDocument GetDocumentFromStream(object stream)
        {
            XmlTextReader xtr = this.GetXmlReader(stream);
            return this.GetXmlDocument(xtr);
        }

        /// <summary>
        /// Builds a reader in element-fragment mode for a string, TextReader or Stream. Any other
        /// type gives null.
        /// </summary>
        private XmlTextReader GetXmlReader(object stream)
        {
            
            XmlTextReader xtr = null;
            NameTable nt = new NameTable();
            XmlNamespaceManager nm = new XmlNamespaceManager(nt);
            
            // Prefixes are gathered from every assembly loaded in the current AppDomain at call
            // time, so an assembly loaded later contributes nothing to this reader.
            Assembly[] asArr = AppDomain.CurrentDomain.GetAssemblies();
            List<string> prefixes = GetPrefixesForAssemblies(asArr);
            
            if (prefixes != null)
            {
                foreach (string prefix in prefixes)
                {
                    // Each prefix is mapped to an empty namespace URI, so names like prefix:Name
                    // parse without xmlns declarations in the document.
                    nm.AddNamespace(prefix, "");
                }
            }
            
            XmlParserContext xpc = new XmlParserContext(null, nm, null, XmlSpace.None);
            //Resolve the stream to the correct type and init the corresponding
            //XmlTextReader
            if (stream is string)
            {
                try
                {
                    // A string is parsed as XML text, not as a file path. An XmlException from the
                    // constructor leaves xtr null.
                    xtr = new XmlTextReader((string)stream, XmlNodeType.Element, xpc);
                }
                catch (XmlException)
                {
                }
            }                             
            else if (stream is System.IO.FileStream)
            {
                xtr = new XmlTextReader((System.IO.FileStream)stream, XmlNodeType.Element, xpc);
            }            
            else if (stream is System.IO.TextReader)
            {
                // A TextReader is read fully and parsed from the resulting string.
                string newString = ((TextReader)stream).ReadToEnd();
                xtr = new XmlTextReader(newString, XmlNodeType.Element, xpc);
            }
            else if (stream is System.IO.Stream)
            {
                xtr = new XmlTextReader((System.IO.Stream)stream, XmlNodeType.Element, xpc);
            }             

            if (xtr != null)
            {
                // With no resolver, external entities and DTDs referenced by the XML aren't
                // fetched.
                xtr.XmlResolver = null;
            }
            
            return xtr;
        }

        /// <summary>
        /// Loads the whole reader into a document. XmlException and InvalidOperationException give
        /// null, which ReadLayoutFromXml treats as nothing to load.
        /// </summary>
        private XmlDocument GetXmlDocument(XmlTextReader xmlReader)
        {
            XmlDocument xmlDocument = new XmlDocument();
            
            try
            {
                xmlDocument.Load(xmlReader);
            }
            catch (XmlException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }

            return xmlDocument;

        }
		/// <summary>
		/// Default read path: it filters by the target's Exclusions document.
		/// </summary>
		private void ReadLayoutFromXml(XmlTextReader xmlReader, bool reset)
		{
			ReadLayoutFromXml(xmlReader, reset, this.Exclusions);
		}

		private readonly static byte[] InfragisticsPublicKeyBytes =
			new byte[] { (byte)0x7D, (byte)0xD5, (byte)0xC3, (byte)0x16, (byte)0x3F, (byte)0x2C, (byte)0xD0, (byte)0xCB };

		private readonly static byte[] MicrosoftClrToken =
			new byte[] { (byte)0xB7, (byte)0x7A, (byte)0x5C, (byte)0x56, (byte)0x19, (byte)0x34, (byte)0xE0, (byte)0x89 };

		private readonly static byte[] MicrosoftFxToken =
			new byte[] { (byte)0xB0, (byte)0x3F, (byte)0x5F, (byte)0x7F, (byte)0x11, (byte)0xD5, (byte)0x0A, (byte)0x3A };

		/// <summary>
		/// True only when the assembly's public key token matches InfragisticsPublicKeyBytes.
		/// </summary>
		private static bool IsSignedByInfragistics(AssemblyName assembly)
		{

			return CheckPublicKeyToken(assembly, Serializer.InfragisticsPublicKeyBytes);
		}
		
		private static bool IsSignedByInfragistics(Assembly assembly)
		{
			return (assembly != null && IsSignedByInfragistics(assembly.GetName()));
		}

		/// <summary>
		/// Converts the assembly's token and the expected token to ASCII strings and compares them.
		/// A null name, an unavailable token, or an empty token gives false.
		/// </summary>
		private static bool CheckPublicKeyToken(AssemblyName assembly, byte[] expectedPublicKeyToken)
		{
            // If the assembly is null, it is not considered signed.
            if (assembly == null)
                return false;

			byte[] keyToken = null;
			try
			{
				keyToken = assembly.GetPublicKeyToken();
			}
			catch (Exception )
			{
				// getting the public key token from an assembly that isn't signed may throw
			}

			string hashString = string.Empty;
			if (keyToken != null && keyToken.Length > 0)
			{
				hashString = System.Text.Encoding.ASCII.GetString(keyToken);
			}
			if (hashString != null && hashString.Length > 0)
			{					
				if (hashString.Equals(System.Text.Encoding.ASCII.GetString(expectedPublicKeyToken)))
				{						
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Matches either of the two tokens checked by the AssemblyName overload.
		/// </summary>
		private static bool IsSignedByMicrosoft(Assembly assembly)
		{
			return IsSignedByMicrosoft(assembly.GetName());			
		}

		private static bool IsSignedByMicrosoft(AssemblyName assemblyName)
		{
			return CheckPublicKeyToken(assemblyName, Serializer.MicrosoftClrToken) || CheckPublicKeyToken(assemblyName, Serializer.MicrosoftFxToken); 
		}       
       
        /// <summary>
        /// Collects tag prefixes from each assembly that fails IsSignedByMicrosoft. Duplicates
        /// across assemblies are kept.
        /// </summary>
        private static List<string> GetPrefixesForAssemblies(Assembly[] assemblies)
        {
            List<string> prefixes = new List<string>();

            foreach (Assembly currentAssembly in assemblies)
            {
                // Microsoft's assemblies are skipped.
                if (!Serializer.IsSignedByMicrosoft(currentAssembly))
                {
                    string[] tmpPrefixes = Serializer.GetAllAssemblyPrefixes(currentAssembly);

                    if (tmpPrefixes != null && tmpPrefixes.Length > 0)
                        prefixes.AddRange(tmpPrefixes);
                }
            }


            return prefixes;
        }

        /// <summary>
        /// Returns the first type found in load order. With checkInfragisticsAssemblies set,
        /// assemblies passing IsSignedByInfragistics are searched directly, and every other
        /// assembly is searched only if it fails IsSignedByMicrosoft.
        /// </summary>
        private static Type TryFindTypeInAssemblies(string prefix, string objectName, bool checkInfragisticsAssemblies)
        {
            Type typeFromPrefix = null;

            Assembly[] asArr = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly currentAssembly in asArr)
            {
                bool isInfragisticsAssembly = Serializer.IsSignedByInfragistics(currentAssembly);

                if (checkInfragisticsAssemblies)
                {
                    // An Infragistics assembly is checked once; if the type
                    // isn't there, go on with the next assembly.
                    //
                    if (isInfragisticsAssembly)
                    {
                        typeFromPrefix = Serializer.TryFindTypeInAssembly(prefix, objectName, currentAssembly);

                        if (typeFromPrefix != null)
                            return typeFromPrefix;

                        continue;
                    }
                }

                // With the flag set, this line is reached by each assembly that fails
                // IsSignedByInfragistics; without the flag, by every assembly.
                if (!Serializer.IsSignedByMicrosoft(currentAssembly))
                {
                    typeFromPrefix = Serializer.TryFindTypeInAssembly(prefix, objectName, currentAssembly);

                    if (typeFromPrefix != null)
                        return typeFromPrefix;
                }
            }

            return typeFromPrefix;
        }

        /// <summary>
        /// Each TagPrefixAttribute whose prefix matches exactly (case-sensitive) maps to a
        /// namespace. Example: prefix "ab" registered for namespace "N.Charts" and objectName
        /// "Series" tries "N.Charts.Series".
        /// </summary>
        private static Type TryFindTypeInAssembly(string prefix, string objectName, Assembly assembly)
        {
            TagPrefixAttribute[] rps = Serializer.GetTagPrefixAttributes(assembly);
            if (rps == null)
                return null;

            foreach (TagPrefixAttribute currentRP in rps)
            {
                if (currentRP.TagPrefix == prefix)
                {
                    Type foundType;
                    foundType = assembly.GetType(currentRP.NamespaceName + "." + objectName);
                    if (foundType != null)
                        return foundType;
                }
            }

            return null;
        }
		/// <summary>
		/// Parses the layout, finds the element for the target, and hands it to ProcessXmlData.
		/// Unparsable XML returns without changing target, and a missing element leaves target
		/// unchanged because ProcessXmlData returns on a null node.
		/// </summary>
		private void ReadLayoutFromXml(XmlTextReader xmlReader, bool reset, XmlDocument filterDoc)
		{			
            string allPrefixes = this.TagPrefix;

            if (allPrefixes != null && allPrefixes.Length > 0)
                allPrefixes += ":";

			XmlDocument layoutDoc = this.GetXmlDocument(xmlReader);
			if (layoutDoc == null)
			{
				return;
			}
			// find the control node in the xml layout to deserialize
			XmlNode controlNode = this.FindControlNode(layoutDoc.DocumentElement, allPrefixes + this.target.GetType().Name); 
			// The fallback tries base types from most to least derived. For each one whose
			// namespace has the WebUI prefix tested below and whose assembly passes the key check,
			// it looks for prefix:BaseTypeName.
			if (controlNode == null)
			{
				// If the control node doesn't match the target type,
				// walk up the class hierarchy until a match is found,
				// considering only Infragistics types.
				for (Type tmpType = this.target.GetType(); tmpType != null && tmpType != typeof(object); tmpType = tmpType.BaseType)
				{
					if (tmpType.Namespace.StartsWith("Infragistics.WebUI") && IsSignedByInfragistics(tmpType.Assembly))
					{
						// ":" is added even when the prefix is empty, giving a name that begins
						// with a colon.
						controlNode = this.FindControlNode(layoutDoc.DocumentElement, this.GetTagPrefixForType(tmpType) + ":" + tmpType.Name);
						if (controlNode != null)
						{
							break;
						}
					}
				}
			}

            XmlNode filterNode = null;
            if (filterDoc != null)
                filterNode = filterDoc.DocumentElement;
            
            this.ProcessXmlData(this.target, controlNode, this.target, false, reset, filterNode);
		}      
        
		/// <summary>
		/// Depth-first pre-order search that returns the first node whose qualified name equals
		/// componentName, ignoring case.
		/// </summary>
		private XmlNode FindControlNode(XmlNode node, string componentName)
		{
			if (node == null)
			{
				return null;
			}

			XmlNode subNode = null;
			if (String.Compare(node.Name, componentName, true) == 0)
			{
				return node;
			}
			else if (node.HasChildNodes)
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{					
					subNode = this.FindControlNode(childNode, componentName);
					if (subNode != null)
					{
						return subNode;
					}
				}
				return null;
			}
			else if (subNode == null)
			{
				return null;
			}
			return subNode;
		}

        /// <summary>
        /// A property counts as resettable if its descriptor says so, or if it is read-only and its
        /// component type has a public parameterless Reset&lt;PropertyName&gt; method.
        /// </summary>
        private bool CanResetValue(PropertyDescriptor prop, object target)
        {
            return prop != null
                && (prop.CanResetValue(target)
                || prop.IsReadOnly
                && prop.ComponentType.GetMethod("Reset" + prop.Name, new Type[0]) != null);
        }

		/// <summary>
		/// Applies the XML under node to currentObj. Arrays are filled from Index/Value children,
		/// lists are matched item by item by position, and other objects take attributes as
		/// property values and recurse into child elements. The control argument is only passed
		/// down the recursion. filterNode comes from the matching point in the filter document.
		/// </summary>
		private void ProcessXmlData( object control, XmlNode node, object currentObj, bool ignoreCase, bool reset, XmlNode filterNode )
		{
			if (control == null || node == null || currentObj == null)
			{
				return;
			}
			//when reset is true then the properties should first be reset and then deserialized
			PropertyDescriptorCollection resetProps = null;
			// Resetting requires both reset and a filter node; without a filter, properties are
			// only overwritten, never reset.
			if (reset && filterNode != null)
			{
				resetProps = GetFilteredProperties(currentObj, filterNode);
			}
			if (resetProps != null)
			{
				// Reset runs at each recursion level before that level's values are applied. Any
				// failure resets nothing for that property and is ignored.
				foreach (PropertyDescriptor resetProp in resetProps)
				{
					try
					{
						if (CanResetValue(resetProp, currentObj))
						{
							resetProp.ResetValue(currentObj);
						}
					}
					catch (Exception )
					{
					}
				}
			}
			object val = null;
			// Only child elements that carry both Index and Value are applied; the others are
			// skipped.
			if (currentObj is System.Array)
			{
				System.Array arr = (System.Array)currentObj;
				foreach (XmlNode childNode in node.ChildNodes)
				{
					if (childNode != null)
					{						
						if (childNode.Attributes != null && childNode.Attributes["Index"] != null && childNode.Attributes["Value"] != null)
						{
							// An index outside the array's bounds makes SetValue throw, and the
							// exception isn't caught here.
							int index = Convert.ToInt32(childNode.Attributes["Index"].Value);
							val = childNode.Attributes["Value"].Value;							
							// The element type's converter turns the invariant string into the
							// element value. Without a string converter, the raw string is stored.
							TypeConverter typeConverter = TypeDescriptor.GetConverter(arr.GetType().GetElementType());
							if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
							{
								val = typeConverter.ConvertFromInvariantString((string)val);
							}
							arr.SetValue(val, index);
						}
					}
				}
			}
			else if (currentObj is IList && currentObj is ICollection)
			{
				// i tracks the position in both the collection and the filter node's children, and
				// it advances for every child node.
				int i = 0;
				foreach (XmlNode childNode in node.ChildNodes)
				{										
					if (childNode != null)
					{
						// If the collection has fewer items than the layout, a new item is
						// created through its parameterless constructor and added with the
						// collection's Add method.
						object item = null;
						// A new item is created only when the collection has fewer than i + 1
						// items, so existing items are updated in place.
						if (((ICollection)currentObj).Count < i + 1)
						{
							string externalPrefix, objectName;
							// Without a ':' in the element name, the target's own prefix and the
							// node's local name are used.
							string[] objectNameArr = new string[]{this.TagPrefix, childNode.LocalName};
							string controlName = childNode.Name;
							if (controlName != null && controlName.IndexOf(':') > -1)
							{
								objectNameArr = controlName.Split(':');
							}
							
							externalPrefix = objectNameArr[0];
							objectName = objectNameArr[1];
							// An unresolved type or a missing parameterless constructor leaves
							// item null, so nothing is added for this node.
							Type objectType = this.GetTypeFromPrefix(externalPrefix, objectName);
							if (objectType != null)
							{
								//Invoke the parameterless constructor
								ConstructorInfo constructorInfo = objectType.GetConstructor(Type.EmptyTypes);
								if (constructorInfo != null)
									item = constructorInfo.Invoke(new object[] { });
								if (item != null)
								{
									// A typed Add(objectType) method is preferred, and IList.Add
									// is used only when no such overload exists.
									MethodInfo addNewMethodInfo = currentObj.GetType().GetMethod("Add", new Type[]{objectType});
									if (addNewMethodInfo != null)
									{
										addNewMethodInfo.Invoke(currentObj, new object[]{item});
									}
									else
									{
										((IList)currentObj).Add(item);
									}
								}
							}
						}
						else
						{
							// item stays null when the type can't be resolved or has no
							// parameterless constructor. The recursive call then returns without
							// reading that node, but i still advances.
							item = ((IList)currentObj)[i];
						}
						//Pass i so that each item in current will be deserialized aganist the
						//corresponding node of the Xml layout
						this.ProcessXmlData(control, childNode, item, false, reset, filterNode != null && filterNode.ChildNodes != null && filterNode.ChildNodes.Count > i ? filterNode.ChildNodes[i] : null);
					}
                    // Counting every child keeps item i aligned with the i-th XML child and the
                    // i-th filter child.
                    i++;
				}
			}
			else
			{
				//first process the attributes defined for the current node
				foreach (XmlAttribute attr in node.Attributes)
				{					
					// attrObj starts as currentObj and becomes the nested object when the
					// attribute name has the Property-Child form.
					object attrObj = currentObj;
					PropertyDescriptor prop = null;
					// Only names with exactly one '-' are treated as nested; a name with more than
					// one '-' leaves prop null and is skipped.
					if (attr.Name.IndexOf('-') > -1)
					{
						string[] childnamearray = attr.Name.Split('-');
						if (childnamearray != null && childnamearray.Length == 2)
						{
							prop = TypeDescriptor.GetProperties(currentObj).Find(childnamearray[0], ignoreCase);
							attrObj = prop != null ? prop.GetValue(currentObj) : null;
							if (prop != null)
							{
								prop = TypeDescriptor.GetProperties(attrObj).Find(childnamearray[1], ignoreCase);
							}
						}
					}
					else
					{
						prop = TypeDescriptor.GetProperties(attrObj).Find(attr.Name, ignoreCase);
					}
					// Read-only properties are never set from attributes.
					if (prop != null && !prop.IsReadOnly)
					{
						val = attr.Value;
						// Properties of type object are attempted even when their converter can't
						// convert from a string.
						if (prop.Converter.CanConvertFrom(typeof(string)) || prop.PropertyType == typeof(object))
						{
							try
							{
								val = prop.Converter.ConvertFromInvariantString((string)val);
							}
							catch
							{							
								// If conversion of an int property fails, ParseInt keeps only the
								// digits, so "12px" becomes 12. For any other type the exception
								// propagates out of the load.
								if (prop.PropertyType == typeof(int))
								{
									val = this.ParseInt((string)val);
								}
								else
									throw;
							}
							// A failed set is ignored, so one bad value doesn't stop the remaining
							// attributes.
							try
							{
								prop.SetValue(attrObj, val);
							}
							catch
							{
							}
						}
                    }
				}

                // Child elements name properties of currentObj; their content is applied to the
                // property's current value.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    // Only children with content or attributes are treated as properties.
                    if (childNode.HasChildNodes || childNode.Attributes.Count > 0)
                    {
                        PropertyDescriptor prop = TypeDescriptor.GetProperties(currentObj).Find(childNode.Name, ignoreCase);

                        XmlNode subNode = null;
                        // The sub-filter is the first descendant of the current filter node with
                        // the property's name, found at any depth.
                        if (filterNode != null && filterNode.ChildNodes != null && prop != null)
                        {
                            subNode = filterNode.SelectSingleNode("descendant::" + prop.Name);
                        }

                        // The subNode will be null if the filterNode is null or doesn't have
                        // the node with the appropriate name. In that case a new filter node
                        // is created for a property that is being reset.
                        if (subNode == null 
                            && prop != null && resetProps != null && resetProps[prop.Name] != null)
                        {
                            // resetProps is only non-null when filterNode is non-null, so
                            // filterNode is safe to use here. The new element with
                            // AppearanceProperties="*" is appended to the filter document itself,
                            // and it stays there for later loads.
                            subNode = filterNode.OwnerDocument.CreateElement(prop.Name);
                            filterNode.AppendChild(subNode);

                            XmlAttribute newAtt = subNode.Attributes.Append(filterNode.OwnerDocument.CreateAttribute("AppearanceProperties"));
                            newAtt.Value = "*";
                        }

                        if (prop != null)
                        {
                            // images are stored as base64 encoded strings
                            if (prop.PropertyType == typeof(Image))
                            {
                                // The Image read from the stream is copied into a new Bitmap
                                // before being set.
                                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(childNode.InnerText)))
                                {
                                    prop.SetValue(currentObj, new Bitmap(Image.FromStream(ms)));
                                }
                                continue;
                            }
                            // Recursion works on the property's current value; for a null value it
                            // returns at once, and a value-type value is a boxed copy.
                            ProcessXmlData(control, childNode, prop.GetValue(currentObj), ignoreCase, reset, subNode);
                        }
                    }
                }
            }
		}
        /// <summary>
        /// Keeps only the digit characters and parses them, so a minus sign is dropped: "-5"
        /// becomes 5. Null or empty input gives 0.
        /// </summary>
        private int ParseInt(string s)
        {
            if (s == null || s.Length == 0)
                return 0;
            StringBuilder sb = new StringBuilder();
            char[] chars = s.ToCharArray();

            foreach (char c in chars)
            {
                if (Char.IsDigit(c))
                {
                    sb.Append(c);
                }
            }

            // If s contains no digits, the built string is empty and int.Parse throws a
            // FormatException.
            return int.Parse(sb.ToString());
        }
	}
}
