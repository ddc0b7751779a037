using UnityEngine;
using UnityEngine.UI;
using Lornevel.Networking;

/// <summary>
/// Contains parameters for the pin code generator panel. They are used for the pin code machines.
/// </summary>
public class PinCodePasswordPanelParams
{
	/// <summary>
	/// Whether or not to generate a new pin code first.
	/// </summary>
	public bool generatePincodeMode;
}
