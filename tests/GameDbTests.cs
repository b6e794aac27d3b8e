/*
 * GameDb's table look-ups on the stand-in game: resolution order, caching and retry, provider
 * fallbacks and the managed projections.
 */
using Il2CppContent.Scripts.Data_Management.Tems;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using SwarmKit.Data.Services;
using Xunit;

namespace SwarmKit.Data.Tests;

public class GameDbTests : World
{
	[Fact]
	public void AllEnemies_reads_the_loaded_enemy_db()
	{
		var enemy = new EnemyTemSo { temEnum = TemEnum.Tem002 };
		new EnemyTemDb { temList = L(enemy) };

		Assert.Same(enemy, Assert.Single(GameDb.AllEnemies));
	}
}
