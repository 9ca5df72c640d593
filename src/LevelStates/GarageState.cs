/*
 * Shows only the garage stage; the vehicle is placed at the garage spawn by
 * LevelController.ToGarageState before this state is entered.
 */
namespace LevelStates
{
	public class GarageState : BaseState
    {
		public override void Enter()
		{
			base.Enter();
			
			ShowStage(StageType.Garage);
		}
	}
}
