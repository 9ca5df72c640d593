/*
 * Runs the vehicle-selection screen of the outer game flow, where the player browses vehicles,
 * buys them with coins and picks one before choosing a stage. Entering puts the level into its
 * garage state and shows the screen. Swipes and buttons step through the level's
 * VehiclesController and re-show the screen with the new current vehicle. A purchase goes through
 * VehiclePurchasingSystem, and on success the player's inventory and coins are fetched again and
 * the screen is redrawn. Handlers are wired to static UI events in AddListeners and unwired in
 * RemoveListeners, so both lists must name the same pairs.
 */
using UnityEngine;

namespace GameStates
{
	public class VehicleSelectionState : BaseState 
	{
		public override void Enter()
		{
			base.Enter();
		
			// Places the current vehicle at the garage spawn point before the screen is drawn
			// around it.
			levelController.ToGarageState();
 
			ShowVehicleSelectionScreenController();
			moreGamesPanelController.Show();

			// This previous-then-next pair runs after the screen has been shown, so that first
			// Show used the vehicle type current before the pair ran.
			levelController.vehiclesController.ShowPreviousVehicle();
			levelController.vehiclesController.ShowNextVehicle();
		}

		public override void Exit()
		{
			base.Exit();
            vehicleSelectionScreenController.Hide();
		}
		
		#region VehicleSelectionScreenController Event Members
		public void OnSwipeEvent(Direction direction)
		{
			// A right swipe goes to the previous vehicle and a left swipe to the next; any other
			// direction is ignored.
			switch (direction)
			{
				case Direction.Right:
					OnPreviousVehicleButtonClickEvent();
					break;
				case Direction.Left:
                    OnNextVehicleButtonClickEvent();
					break;
			}
		}

		public void OnNextVehicleButtonClickEvent()
		{
			levelController.vehiclesController.ShowNextVehicle();
			// The screen is re-shown after each step so it reflects the new CurrentVehicleType.
			ShowVehicleSelectionScreenController();
		}

		public void OnPreviousVehicleButtonClickEvent()
		{
			levelController.vehiclesController.ShowPreviousVehicle();
			ShowVehicleSelectionScreenController();
		}
		#endregion

		#region VehicleSelectionPanelController Event Members
		public void OnSelectButtonClickEvent()
		{
			FirebaseSystem.LogEvent("vehicle_selection_select_event", "vehicle_type", levelController.vehiclesController.CurrentVehicleType.ToString());
			// The chosen type is stored on the game's level, and the stage-selection state reads
			// it from there.
			game.level.vehicleType = levelController.vehiclesController.CurrentVehicleType;
			
			gameController.ToStageSelectionState();
		}
		
		public void OnBuyCoinsButtonClickEvent()
		{
			FirebaseSystem.LogEvent("vehicle_selection_buy_coins_event");
			gameController.ToIAPMarketState();
		}
		#endregion

		#region VehiclePurchasePanelController Event Members
		public void OnBuyVehicleButtonClickEvent(CatalogItem vehicle)
		{	
			// The player's coins are checked against the vehicle first; if they fall short, no
			// purchase is attempted and the no-coins panel opens instead.
			if (VehiclePurchasingSystem.CanApply(game.player.coins, vehicle))
			{
			 	ApplyVehiclePurchasingSystem(vehicle);
			}
			else
			{
				vehicleSelectionScreenController.ShowNoCoinsPanel();
				// Redraws the screen after the panel opens, with the same vehicle still current.
				ShowVehicleSelectionScreenController();
			}
		}
		#endregion

		#region VehicleSelectionScreenController Event Members
		public void OnSettingsButtonClickEvent()
		{
			settingsPanelController.Show();
		}

		public void OnReturnButtonClickEvent()
		{
			gameController.ToTitleState();
		}
		#endregion
	
		public void OnRewardedVideoButtonClickEvent()
		{
			FirebaseSystem.LogEvent("vehicle_selection_rewarded_video_event");
			// OnRewardedVideoCompleted runs only once the ad system reports the video as finished.
			AdSystem.Instance.ShowRewardedVideo(OnRewardedVideoCompleted);
		}

		public void ShowVehicleSelectionScreenController()
		{
			// Every redraw passes the live catalog and player objects, so the screen shows
			// whatever inventory and coins were last stored on game.player.
			vehicleSelectionScreenController.Show(levelController.vehiclesController.CurrentVehicleType, game.catalog, game.player);
		}

		public void RefreshVehicleSelectionScreen()
		{
			// The inventory request and the coin request run independently, and each redraws the
			// screen when it resolves. If inventory arrives first, the first redraw still shows
			// the old coin count until the second request lands.
			InventoryService.GetInventory()
				.Then(inventory => game.player.inventory = inventory )
				.Then(inventory =>
				    {
				        ShowVehicleSelectionScreenController();
				    });

			CurrencyService.GetCurrency(CurrencyCode.CO)
				.Then(coins => game.player.coins = coins )
				.Then(coins =>
				    {
				        ShowVehicleSelectionScreenController();
				    });
		}
		
		protected override void AddListeners()
		{
			#region VehicleSelectionScreenController Event Listeners
			// These handlers subscribe to static events, so RemoveListeners must undo each one or
			// a disposed state keeps receiving clicks.
			SwipePanelController.SwipeEvent += OnSwipeEvent;
			VehicleSelectionScreenController.NextVehicleButtonClickEvent += OnNextVehicleButtonClickEvent;
			VehicleSelectionScreenController.PreviousVehicleButtonClickEvent += OnPreviousVehicleButtonClickEvent;
			VehicleSelectionScreenController.SettingsButtonClickEvent += OnSettingsButtonClickEvent;
			VehicleSelectionScreenController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
			VehicleSelectionScreenController.RewardedVideoButtonClickEvent += OnRewardedVideoButtonClickEvent;
			#endregion

			#region VehicleSelectionPanelController Event Listeners
			VehicleSelectionPanelController.SelectButtonClickEvent += OnSelectButtonClickEvent;
			VehicleSelectionPanelController.BuyCoinsButtonClickEvent += OnBuyCoinsButtonClickEvent;
			#endregion
			
			#region VehiclePurchasePanelController Event Listeners
			VehiclePurchasePanelController.BuyVehicleButtonClickEvent += OnBuyVehicleButtonClickEvent;
			#endregion

			#region NoCoinsPanelController Event Listeners
			// Three different buy-coins buttons share one handler, so each of them leads to the
			// IAP market.
			NoCoinsPanelController.BuyCoinsButtonClickEvent += OnBuyCoinsButtonClickEvent;
			#endregion
			
			PlayerCoinsPanelController.BuyCoinsButtonClickEvent += OnBuyCoinsButtonClickEvent;
		}

		protected override void RemoveListeners()
		{
			#region VehicleSelectionScreenController Event Listeners
			SwipePanelController.SwipeEvent -= OnSwipeEvent;
			VehicleSelectionScreenController.NextVehicleButtonClickEvent -= OnNextVehicleButtonClickEvent;
			VehicleSelectionScreenController.PreviousVehicleButtonClickEvent -= OnPreviousVehicleButtonClickEvent;
			VehicleSelectionScreenController.SettingsButtonClickEvent -= OnSettingsButtonClickEvent;
			VehicleSelectionScreenController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
			VehicleSelectionScreenController.RewardedVideoButtonClickEvent -= OnRewardedVideoButtonClickEvent;
			#endregion

			#region VehicleSelectionPanelController Event Listeners
			VehicleSelectionPanelController.SelectButtonClickEvent -= OnSelectButtonClickEvent;
			VehicleSelectionPanelController.BuyCoinsButtonClickEvent -= OnBuyCoinsButtonClickEvent;
			#endregion

			#region VehiclePurchasePanelController Event Listeners
			VehiclePurchasePanelController.BuyVehicleButtonClickEvent -= OnBuyVehicleButtonClickEvent;
			#endregion

			#region NoCoinsPanelController Event Listeners
			NoCoinsPanelController.BuyCoinsButtonClickEvent -= OnBuyCoinsButtonClickEvent;
			#endregion
			
			PlayerCoinsPanelController.BuyCoinsButtonClickEvent -= OnBuyCoinsButtonClickEvent;
		}
		
		private void ApplyVehiclePurchasingSystem(CatalogItem vehicle)
		{
			// The event is logged before Apply runs, so it is recorded whether the purchase later
			// succeeds or fails.
			FirebaseSystem.LogEvent("vehicle_selection_vehicle_purchased_event");

			// On success the new-vehicle panel gets the returned item, and inventory and coins are
			// fetched again. A rejected promise is only written to the log, and the screen is left
			// as it was.
			VehiclePurchasingSystem.Apply(game.player, vehicle).Then(item =>
			{
				vehicleSelectionScreenController.ShowNewVehiclePanel(item);
				RefreshVehicleSelectionScreen();
			}).Catch(Debug.LogException);
		}
	}
}
