// The scenes the host builds in code, with only the objects and fields that the scripts use.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class scenes {

	public static readonly Dictionary<string, Action<string>> builders = new Dictionary<string, Action<string>>();
}
