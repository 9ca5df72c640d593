/*
 * Shows a panel titled with a new vehicle's catalog id. The close button hides the panel only
 * after Init has wired it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewVehiclePanelController : BaseMonoBehaviour
{
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Button closeButton;

    public override void Init()
    {
        base.Init();

        closeButton.onClick.AddListener(Hide);
    }

    public void Show(Item vehicleItem)
    {
        base.Show();

        nameText.text = vehicleItem.id;
    }
}
