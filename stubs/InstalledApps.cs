// Stand-in for the phone's answer to which apps are installed: the host lists their URL schemes.
using System.Collections.Generic;

public static class InstalledApps {
	public static List<string> schemes=new List<string>();
}
