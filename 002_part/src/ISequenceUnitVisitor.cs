/// <summary>
/// Callbacks for sequence units; formation units reach only AbstractCompositeSequenceUnitVisitor
/// subclasses.
/// </summary>
public interface ISequenceUnitVisitor
{
	void animationSequenceUnit(AnimationSequenceUnit sequenceUnit);
	void startGroupSequenceUnit(GroupSequenceUnit sequenceUnit);
	void endGroupSequenceUnit(GroupSequenceUnit sequenceUnit);
}
