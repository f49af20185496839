/*
 * Links one store product id to the purchase UI. IAPManager sets its bought flag and its manager
 * link, and ShopItem registers itself so that UpdateIAP can refresh that shop entry's buttons.
 */
using UnityEngine;

public class IAP_Item : MonoBehaviour
{
	[SerializeField] private string _id = null;
	public string Id { get { return _id; } }

	private bool _buy = false;
	public bool IsBuy { get { return _buy; } }

	private IAPManager _iapManager = null;
	private ShopItem _itemInfo = null;

	public void SetItemInfo(ShopItem item)
	{
		_itemInfo = item;
	}

	public void SetBuy(bool value)
	{
		_buy = value;
	}

	public void SetIAPManager(IAPManager manager)
	{
		_iapManager = manager;
	}

	/// <summary>
	/// This depends on SetIAPManager, which OnInitialized calls, having already run.
	/// </summary>
	public void Buy()
	{
		_iapManager.Buy(_id);
	}

	public void UpdateIAP()
	{
		_itemInfo.UpdateInfo();
	}
}
