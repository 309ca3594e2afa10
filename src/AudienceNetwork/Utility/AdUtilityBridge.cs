/*
 * Supplies screen size figures for ads through one shared Instance, picked when the class is first
 * used: the Android bridge on every platform except the macOS editor, where this class returns
 * fixed numbers.
 */
using UnityEngine;

namespace AudienceNetwork.Utility
{
  internal class AdUtilityBridge : IAdUtilityBridge
  {
    public static readonly IAdUtilityBridge Instance = createInstance();

    internal AdUtilityBridge()
    {
    }

    private static IAdUtilityBridge createInstance()
    {
      return (Application.platform != RuntimePlatform.OSXEditor) ? new AdUtilityBridgeAndroid() : new AdUtilityBridge();
    }

    public virtual double deviceWidth()
    {
      return 2208;
    }

    public virtual double deviceHeight()
    {
      return 1242;
    }

    public virtual double width()
    {
      return 1104;
    }

    public virtual double height()
    {
      return 621;
    }

    /// <summary>
    /// The fixed values make device size twice the logical size: 2208 / 1104 = 1242 / 621 = 2.
    /// </summary>
    public virtual double convert(double deviceSize)
    {
      return 2;
    }

    public virtual void prepare()
    {
    }
  }
}
