/*
 * Adds nothing to BaseUtility. It also declares an enum of input source kinds.
 */
using UnityEngine;
using Base;

namespace Game
{
	public class Utility : BaseUtility
	{
	}


	public enum InputActionsType
	{
		gamepad,
		keyboard,
		gamepadKeyboard
	}
}
