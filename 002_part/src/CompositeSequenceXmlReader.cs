using System;
using System.Xml;

/// <summary>
/// Reads the wave file elements of formations:
/// &lt;composite prefab="pool name" mirrorX="true" mirrorY="true" mirrorXY="true" offsetX="0"
/// offsetY="0"/&gt; (each mirror and offset optional). SequenceXmlReader reads the attributes
/// every sequence element has: startTime, blocking, initInvokeMethod and finishInvokeMethod.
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
		info.mirrorX = element.GetAttribute("mirrorX") == "true";
		info.mirrorY = element.GetAttribute("mirrorY") == "true";
		info.mirrorXY = element.GetAttribute("mirrorXY") == "true";
		info.offsetX = SequenceXmlReader.getFloat(element, "offsetX", 0);
		info.offsetY = SequenceXmlReader.getFloat(element, "offsetY", 0);
		return info;
	}
}
