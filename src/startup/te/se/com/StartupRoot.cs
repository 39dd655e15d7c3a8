/*
 * Creates the startup context on Start and keeps this object alive across scene loads.
 */
using strange.extensions.context.impl;
using UnityEngine;

namespace startup.te.se.com
{
	public class StartupRoot : ContextView
	{
		
		private void Start()
		{
			context = new StartupContext(this);
			Object.DontDestroyOnLoad(gameObject);
		}
	}
}
