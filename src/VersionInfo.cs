/*
 * Exposes a fixed version string, parsed into a new System.Version on every access.
 */
using System;

public static class VersionInfo
{
	static readonly string version = "4.0.2609";

	public static System.Version Version { get { return new Version(version); } }
}
