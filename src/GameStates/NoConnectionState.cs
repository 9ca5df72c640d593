/*
 * Shows the no-connection screen until the player taps try again. Try again restarts from
 * LocalInitState, so systems are initialized and the connection check and login run once more.
 */
namespace GameStates
{
    public class NoConnectionState : BaseState
    {
        public override void Enter()
        {
            base.Enter();
            noConnectionScreenController.Show();
        }

        public override void Exit()
        {
            base.Exit();
            noConnectionScreenController.Hide();
        }

        public void OnTryAgainButtonClickEvent()
        {
            gameController.ToLocalInitState();
        }

        protected override void AddListeners()
        {
            NoConnectionScreenController.TryAgainButtonClickEvent += OnTryAgainButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            NoConnectionScreenController.TryAgainButtonClickEvent -= OnTryAgainButtonClickEvent;
        }
    }
}
