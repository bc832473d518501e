/*
 * Checks BaseRepository against its Realm file. A value written must survive closing the open
 * realm and building a new singleton, and Add, Update, Delete and Find must keep ids and stored
 * rows consistent. Restart reaches the private static _instance field and the instance field
 * _connection by reflection. It disposes the realm and clears the singleton, so the next Instance
 * call opens the file again.
 */
using System.Linq;
using System.Reflection;
using Realms;
using Shared.Data;
using Shared.Data.RealmEntity;
using Xunit;

namespace FENRINEX.Tests
{
    /// <summary>
    /// Shared.Data's BaseRepository on the Realm store, kept in a file across restarts.
    /// </summary>
    public class RepositoryTests
    {
        /// <summary>
        /// What an app restart does to the repository: its open realm is closed and a new repository opens the file again.
        /// </summary>
        private static void Restart()
        {
            // Both fields are looked up by name, so if either is renamed GetField returns null and
            // Restart throws.
            var instance = typeof(BaseRepository).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
            var connection = typeof(BaseRepository).GetField("_connection", BindingFlags.NonPublic | BindingFlags.Instance);
            ((Realm)connection.GetValue(instance.GetValue(null)))?.Dispose();
            // Clearing the static field makes the next BaseRepository.Instance build a new
            // repository; the old realm was disposed just before, so it is closed rather than
            // merely dropped.
            instance.SetValue(null, null);
        }

        [Fact]
        public void ValueWrittenIsReadBackAfterTheStoreIsReopened()
        {
            // The read after Restart then proves the row reached the file, not just the realm that
            // was open when it was added.
            Assert.NotNull(BaseRepository.Instance.Add(new SettingRealm { Key = "FEEDBACK_HOTLINE", Value = "19001000", DataType = 1 }));

            Restart();

            var read = BaseRepository.Instance.FirstOrDefault<SettingRealm>(s => s.Key == "FEEDBACK_HOTLINE");
            Assert.Equal("19001000", read?.Value);
            // The test never sets CreateDate, so a value here shows the repository stamped it on
            // Add and stored it.
            Assert.NotNull(read.CreateDate);
        }

        [Fact]
        public void AddNumbersEntitiesAndUpdateNeedsAStoredOne()
        {
            var repository = BaseRepository.Instance;
            var first = repository.Add(new SettingRealm { Key = "A", Value = "1" });
            var second = repository.Add(new SettingRealm { Key = "B", Value = "2" });
            // Two Adds in a row get consecutive ids n and n+1, whatever rows earlier runs left in
            // the file.
            Assert.Equal(first.Id + 1, second.Id);

            // An entity left with its default Id matches no stored row, so Update returns null
            // and, as the next line checks, inserts nothing.
            Assert.Null(repository.Update(new SettingRealm { Key = "C", Value = "3" }));
            Assert.False(repository.Any<SettingRealm>(s => s.Key == "C"));

            Assert.NotNull(repository.Update(new SettingRealm { Id = first.Id, Key = "A", Value = "changed" }));
            Assert.Equal("changed", repository.FirstOrDefault<SettingRealm>(s => s.Id == first.Id).Value);
            Assert.True(repository.Delete<SettingRealm>(second.Id));
            // Of the A and B rows only the first remains: the update kept its Id and the delete
            // removed the second.
            Assert.Equal(new[] { first.Id }, repository.Find<SettingRealm>(s => s.Key == "A" || s.Key == "B").Select(s => s.Id).ToArray());
        }
    }
}
