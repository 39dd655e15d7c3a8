/*
 * Holds two server IDs, 0 for main and 194 for community.
 */
using UnityEngine;

public class ServerType
{
	public const int ID_SERVER_MAIN = 0;

	public const int ID_SERVIER_COMMUNITY = 194;
}
