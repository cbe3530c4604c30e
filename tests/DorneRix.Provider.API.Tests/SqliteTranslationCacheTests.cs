/*
 * Tests the SQLite translation cache through one round trip. It checks a miss on an empty store, a
 * set, and a hit that returns the stored translations and finish reason. It then checks a miss on
 * another key and a miss after Clear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Implementations;
using Xunit;

namespace DorneRix.Provider.API.Tests
{
    public class SqliteTranslationCacheTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "cacheTests_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        [Fact]
        public void MissSetHitAndClear()
        {
            // The cache subfolder does not exist yet, so the cache has to create it. Dispose later
            // removes the whole temp tree.
            using (var cache = new SqliteTranslationCache(Path.Combine(_folder, "cache", "translations.sqlite")))
            {
                Assert.False(cache.TryGet("key", out _));

                cache.Set("key", new AIResponse { Translations = new List<string> { "Hallo" }, FinishReason = "stop" });

                Assert.True(cache.TryGet("key", out var hit));
                Assert.Equal("Hallo", Assert.Single(hit.Translations));
                Assert.Equal("stop", hit.FinishReason);
                Assert.False(cache.TryGet("other", out _));

                cache.Clear();
                Assert.False(cache.TryGet("key", out _));
            }
        }
    }
}
