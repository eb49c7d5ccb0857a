/*
 * Quest subclass that only declares an empty constructor, adding nothing.
 */
using UnityEngine;

public class QuestShoot : Quest
{
	public QuestShoot()
	{

	}
}
