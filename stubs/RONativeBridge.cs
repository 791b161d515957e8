// Stand-in for the native (sign-in) bridge of the phone: a call is printed, nothing signs in.
using System;

public class RONativeBridge
{
	public static readonly RONativeBridge Instance = new RONativeBridge();

	public void CallFromUnity(string method, string arg)
	{
		Console.WriteLine("native bridge: " + method + "(" + arg + ")");
	}
}
