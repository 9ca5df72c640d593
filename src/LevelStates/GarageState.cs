namespace LevelStates
{
	/// <summary>
	/// Shows only the garage stage.
	/// </summary>
	public class GarageState : BaseState
    {
		public GarageState() : base() {}
		
		public override void Enter()
		{
			base.Enter();
			
			ShowStage(StageType.Garage);
		}
	}
}
