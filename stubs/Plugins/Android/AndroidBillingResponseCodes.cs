// Stand-in for the billing plug-in's result codes, as the Java side's purchase answers carry them.
public enum AndroidBillingResponseCodes
{
	billingResponseResultOK = 0,
	billingResponseResultUserCanceled = 1,
}
