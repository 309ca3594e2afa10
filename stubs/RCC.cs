// Stand-in for the RCC car-controller asset, not the asset: it keeps the chosen mobile
// controller in RCC_Settings.mobileController.
public class RCC_Settings
{
    public enum MobileController
    {
        TouchScreen,
        SteeringWheel,
        Gyro
    }

    public static MobileController mobileController;
}

public static class RCC
{
    public static void SetMobileController(RCC_Settings.MobileController controller)
    {
        RCC_Settings.mobileController = controller;
    }
}
