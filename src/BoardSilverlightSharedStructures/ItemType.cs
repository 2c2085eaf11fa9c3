/*
 * Kinds of item: entity, cube, entity member or screen.
 */
namespace BoardSilverlightSharedStructures
{
	public enum ItemType
	{
		Entity,
		Cube,
		EntityMember,
		Screen
	}
}
