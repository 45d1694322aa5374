// Stand-in for the app store's billing, which can't run here: it connects and knows the prices put into it; every purchase ends unpaid.
public class SA_Singleton<T> where T : new()
{
	public static T instance = new();
}

public class CEvent { public object data; }
public class UM_BillingConnectionResult { public bool isSuccess; }
public class UM_PurchaseResult { }

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction = delegate { };
	readonly Dictionary<string, Action<CEvent>> listeners = new();
	public bool IsConnected;
	public Dictionary<string, string> prices = new();
	public HashSet<string> owned = new();

	public void addEventListener(string name, Action<CEvent> listener) => listeners[name] = listeners.GetValueOrDefault(name) + listener;
	public void Connect()
	{
		IsConnected = true;
		listeners.GetValueOrDefault("on_billing_connect_finished")?.Invoke(new CEvent { data = new UM_BillingConnectionResult { isSuccess = true } });
	}
	public bool IsProductPurchased(string id) => owned.Contains(id);
	public void Purchase(string id) => OnPurchaseFlowFinishedAction(new UM_PurchaseResult());
}
