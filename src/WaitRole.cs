/// <summary>
/// Stands still: before the snap, after the down and for the linemen.
/// </summary>
public class WaitRole : BaseRole
{
	public override void enter( Player owner )
	{
		base.enter( owner );
		animationCtrl.blendIdle();
	}
}
