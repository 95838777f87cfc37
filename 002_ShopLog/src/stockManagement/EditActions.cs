namespace stockManagement
{
    /// <summary>What the user chose when a saved sale can't be edited (a later payment exists).</summary>
    public enum SaleEditAction { None, ReceivePayment, CreateNewBill }

    /// <summary>Why SaleRepository.UpdateSale did or did not save the edit.</summary>
    public enum UpdateSaleOutcome { Success, LaterPaymentExists, WalkingCustomerBalance, PaidAmountReduced, CreditLimitExceeded }

    /// <summary>What the user chose when a saved purchase can't be edited (a later supplier payment exists).</summary>
    public enum PurchaseEditAction { None, MakePayment, CreateNewPurchase }
}
