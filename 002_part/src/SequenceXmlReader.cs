using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads a wave file, a text asset under Resources, into a SequenceInfoSet. The root element holds
/// &lt;template id="..."&gt; elements, whose children make up the template, and the wave's own
/// sequence elements, which read gives in start-time order:
/// &lt;animation prefab="pool name" clip="clip path" speed="1"/&gt; (left out when the pool has no
/// such prefab; a clip that is not found leaves the unit running until it ends; optional offsetX, offsetY,
/// mirrorX, mirrorY, mirrorRotZ and scaleX turn on the matching transform),
/// &lt;group&gt; with child sequence elements, &lt;reference id="template id"/&gt;, and the elements
/// the delegate reader knows. Every sequence element may have startTime, blocking="true",
/// initInvokeMethod and finishInvokeMethod.
/// </summary>
[Serializable]
public class SequenceXmlReader
{
	private ISequenceXmlReaderContext context;

	private CompositeSequenceXmlReader delegateSequenceXmlReader;

	public SequenceXmlReader(ISequenceXmlReaderContext context)
	{
		this.context = context;
	}

	public virtual void setDelegateSequenceXmlReader(CompositeSequenceXmlReader delegateSequenceXmlReader)
	{
		this.delegateSequenceXmlReader = delegateSequenceXmlReader;
	}

	public virtual ISequenceXmlReaderContext getContext()
	{
		return context;
	}

	/// <summary>
	/// path is the Resources path of the file, without extension.
	/// </summary>
	public virtual SequenceInfoSet read(string path)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
		if (textAsset == null)
			throw new ArgumentException("No wave file at Resources path " + path);
		XmlDocument document = new XmlDocument();
		document.LoadXml(textAsset.text);
		SequenceInfoSet sequenceInfoSet = new SequenceInfoSet();
		foreach (XmlNode node in document.DocumentElement.ChildNodes)
		{
			XmlElement element = node as XmlElement;
			if (element != null && element.Name == "template")
			{
				TemplateSequenceInfo template = new TemplateSequenceInfo();
				template.id = element.GetAttribute("id");
				readChildren(element, template.sequenceInfos);
				sequenceInfoSet.addTemplate(template);
			}
		}
		readChildren(document.DocumentElement, sequenceInfoSet.sequenceInfos);
		return sequenceInfoSet;
	}

	/// <summary>
	/// Adds the infos of parent's sequence elements in start-time order (the order a Sequencer needs;
	/// equal times keep the file's order). Templates are read by read; elements left out by
	/// readSequenceInfo are skipped.
	/// </summary>
	public virtual void readChildren(XmlElement parent, UnityScript.Lang.Array sequenceInfos)
	{
		List<SequenceInfo> infos = new List<SequenceInfo>();
		foreach (XmlNode node in parent.ChildNodes)
		{
			XmlElement element = node as XmlElement;
			SequenceInfo info = (element == null || element.Name == "template") ? null : readSequenceInfo(element);
			if (info != null)
				infos.Add(info);
		}
		foreach (SequenceInfo info in infos.OrderBy(i => i.startTime))
			sequenceInfos.Add(info);
	}

	public virtual SequenceInfo readSequenceInfo(XmlElement element)
	{
		SequenceInfo sequenceInfo = null;
		if (element.Name == "animation")
		{
			sequenceInfo = readAnimation(element);
			// A prefab the pool does not hold leaves the unit out, as the builder leaves out what
			// it cannot build.
			if (sequenceInfo == null)
				return null;
		}
		else if (element.Name == "group")
		{
			GroupSequenceInfo group = new GroupSequenceInfo();
			readChildren(element, group.sequenceInfos);
			sequenceInfo = group;
		}
		else if (element.Name == "reference")
		{
			ReferenceSequenceInfo reference = new ReferenceSequenceInfo();
			reference.id = element.GetAttribute("id");
			sequenceInfo = reference;
		}
		else if (delegateSequenceXmlReader != null)
			sequenceInfo = delegateSequenceXmlReader.read(this, element);

		if (sequenceInfo == null)
			throw new XmlException("Unknown sequence element <" + element.Name + ">");
		sequenceInfo.startTime = getFloat(element, "startTime", 0);
		sequenceInfo.blocking = element.GetAttribute("blocking") == "true";
		sequenceInfo.initInvokeMethod = element.GetAttribute("initInvokeMethod");
		sequenceInfo.finishInvokeMethod = element.GetAttribute("finishInvokeMethod");
		return sequenceInfo;
	}

	public virtual AnimationSequenceInfo readAnimation(XmlElement element)
	{
		AnimationSequenceInfo info = new AnimationSequenceInfo();
		info.prefab = context.getPrefab(element.GetAttribute("prefab"));
		if (info.prefab == null)
		{
			Debug.Log("No prefab " + element.GetAttribute("prefab") + " for a wave's animation");
			return null;
		}
		if (element.HasAttribute("clip"))
			info.animationClip = context.getAnimationClip(element.GetAttribute("clip"));
		info.speed = getFloat(element, "speed", info.speed);
		info.isOffsetX = element.HasAttribute("offsetX");
		info.offsetX = getFloat(element, "offsetX", 0);
		info.isOffsetY = element.HasAttribute("offsetY");
		info.offsetY = getFloat(element, "offsetY", 0);
		info.isMirrorX = element.HasAttribute("mirrorX");
		info.mirrorX = getFloat(element, "mirrorX", 0);
		info.isMirrorY = element.HasAttribute("mirrorY");
		info.mirrorY = getFloat(element, "mirrorY", 0);
		info.isMirrorRotZ = element.HasAttribute("mirrorRotZ");
		info.mirrorRotZ = getFloat(element, "mirrorRotZ", 0);
		info.isScaleX = element.HasAttribute("scaleX");
		info.scaleX = getFloat(element, "scaleX", 0);
		return info;
	}

	public static float getFloat(XmlElement element, string name, float defaultValue)
	{
		return element.HasAttribute(name) ? float.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture) : defaultValue;
	}
}
