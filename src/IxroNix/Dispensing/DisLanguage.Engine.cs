using static IxroNix.Control.Main.Language;

namespace IxroNix.Dispensing;

/// <summary>Labels the Dis commands use: captions ({0} name, then X, Y, Z) and axis and command words.</summary>
public static partial class DisLanguage
{
	public static Message XYZMessage = new Message("{0}X:{1}, Y:{2}, Z:{3}", "{0}X:{1}, Y:{2}, Z:{3}", "{0}X:{1}, Y:{2}, Z:{3}", "{0}X:{1}, Y:{2}, Z:{3}", "{0}X:{1}, Y:{2}, Z:{3}", "{0}X:{1}, Y:{2}, Z:{3}");

	/// <summary>
	/// Static field initialisers in one file run top to bottom, so XYZMessage must stay above these
	/// two lines. Both fields take its value at type initialisation, and assigning XYZMessage later
	/// does not change them.
	/// </summary>
	public static Message StartPosMessage = XYZMessage;

	public static Message EndPosMessage = XYZMessage;

	public static Message CamLocationMessage_1 = new Message("{0} {1}:{2} {3}:{4}:{5}->{6}:{7}:{8}", "{0} {1}:{2} {3}:{4}:{5}->{6}:{7}:{8}", "{0} {1}:{2} {3}:{4}:{5}->{6}:{7}:{8}", "{0} {1}:{2} {3}:{4}:{5}->{6}:{7}:{8}", "{0} {1}:{2} {3}:{4}:{5}->{6}:{7}:{8}", "{0} {1}:{2} {3}:{4}:{5}->{6}:{7}:{8}");

	public static Message XMessage = new Message("X", "X", "X", "X", "X", "X");

	public static Message YMessage = new Message("Y", "Y", "Y", "Y", "Y", "Y");

	public static Message ZMessage = new Message("Z", "Z", "Z", "Z", "Z", "Z");

	public static Message LineMessage = new Message("Line", "Line", "Line", "Line", "Line", "Line");

	public static Message FlyVisionMessage = new Message("FlyVision", "FlyVision", "FlyVision", "FlyVision", "FlyVision", "FlyVision");
}
