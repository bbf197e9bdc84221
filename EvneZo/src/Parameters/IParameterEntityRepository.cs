/*
 * Supplies a loader for each parameter level, taking a string and a Direction and returning items;
 * ParameterLevel lists the levels from All to CurrentUser.
 */
using System;
using System.Collections.Generic;
using Medsphere.LongList;

namespace EvneZo.Parameters
{
	internal interface IParameterEntityRepository
	{
		Func<string, Direction, IEnumerable<IItem>>		GetLoader(ParameterLevel level);
	}

	public enum ParameterLevel
	{
		All,
		System,
		Package,
		Division,
		Location,
		CurrentUser,
	}

}
