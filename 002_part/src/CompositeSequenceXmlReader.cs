using System;
using System.Xml;

/// <summary>
/// Reads the wave file elements of formations: &lt;composite prefab="name"/&gt;, with the common
/// attributes that SequenceXmlReader reads.
/// </summary>
[Serializable]
public class CompositeSequenceXmlReader
{
	/// <summary>
	/// Returns null for an element that is not a formation.
	/// </summary>
	public virtual SequenceInfo read(SequenceXmlReader reader, XmlElement element)
	{
		if (element.Name != "composite")
			return null;
		CompositeSequenceInfo info = new CompositeSequenceInfo();
		info.prefab = reader.getContext().getPrefab(element.GetAttribute("prefab"));
		return info;
	}
}
