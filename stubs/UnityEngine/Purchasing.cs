// Stand-in for Unity's billing service (not Unity): the store answers unpaid unless a test's own call
// to AnswerPaidForTests says otherwise; play never sets that test switch.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Purchasing
{
    public class IAPButton : MonoBehaviour, IPointerClickHandler
    {
        static bool paid;

        public string productId;
        public UnityEvent onPurchaseComplete = new UnityEvent();
        public UnityEvent onPurchaseFailed = new UnityEvent();

        public static void AnswerPaidForTests(bool paid) => IAPButton.paid = paid;
        internal static void Reset() => paid = false;

        public void OnPointerClick(PointerEventData eventData)
        {
            Player.Out.WriteLine($"store: {productId} {(paid ? "paid" : "not paid")}");
            (paid ? onPurchaseComplete : onPurchaseFailed).Invoke();
        }
    }
}
