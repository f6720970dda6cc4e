using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StorageTests
{
	[Fact]
	public void ObfuscatedIntIsStoredUnderHashedNamesAndReadBack()
	{
		Assert.Equal(7, ObfuscatedPrefs.GetInt("storage test", 7));

		ObfuscatedPrefs.SetInt("storage test", 42);

		Assert.Equal(42, ObfuscatedPrefs.GetInt("storage test", 7));
		Assert.False(PlayerPrefs.HasKey("storage test"));
		Assert.NotEqual(42, PlayerPrefs.GetInt(LorviRo.GetHash("storage test")));
		Assert.True(PlayerPrefs.HasKey(LorviRo.GetHash("storage test_zK")));

		ObfuscatedPrefs.DeleteKey("storage test");

		Assert.Equal(7, ObfuscatedPrefs.GetInt("storage test", 7));
	}
}
