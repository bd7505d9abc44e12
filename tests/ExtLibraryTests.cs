/*
 * Unit tests for the ExtLibrary building blocks: the service container, the collection that can
 * add items silently, commands, dialog view models, dynamic access to statics, enum and range
 * markup, string and property helpers, and the asynchronous updater. Tests that change shared
 * static state, such as LocalizationManager.ResourceManager, restore it in finally so later tests
 * see the original value.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using ExtLibrary;
using ExtLibrary.DataGridExtension;
using ExtLibrary.EnumProvider;
using ExtLibrary.Events;
using ExtLibrary.Localization;
using ExtLibrary.MarkupTools;
using ExtLibrary.Services;
using Microsoft.CSharp.RuntimeBinder;
using Xunit;

namespace EvReader.Tests
{
    public class ServiceContainerTests
    {
        /// <summary>
        /// Private interfaces keep this registration apart from anything else added to the shared
        /// ServiceContainer.Instance.
        /// </summary>
        private interface IAdded { }
        private interface INeverAdded { }
        private class Added : IAdded { }

        [Fact]
        public void GivesBackWhatWasAddedAndNullForATypeNeverAdded()
        {
            var service = new Added();
            ServiceContainer.Instance.AddService<IAdded>(service);

            Assert.Same(service, ServiceContainer.Instance.GetService<IAdded>());
            // A type never added gives null rather than an exception.
            Assert.Null(ServiceContainer.Instance.GetService<INeverAdded>());
        }
    }

    public class ExtObservableCollectionTests
    {
        [Fact]
        public void AddRangeRaisesOneAddAndSilentAddWaitsForRefresh()
        {
            // The collection starts with three items, so the add event for the fourth reports
            // NewStartingIndex 3.
            var collection = new ExtObservableCollection<int>(new[] { 1, 2, 3 });
            var events = new List<NotifyCollectionChangedEventArgs>();
            collection.CollectionChanged += (s, e) => events.Add(e);

            collection.AddRange(new[] { 4 });
            Assert.Single(events);
            Assert.Equal(NotifyCollectionChangedAction.Add, events[0].Action);
            Assert.Equal(3, events[0].NewStartingIndex);
            Assert.Equal(new[] { 4 }, events[0].NewItems);

            // SilentAdd changes the list but raises nothing; only Refresh announces the change, as
            // a Reset instead of an Add.
            collection.SilentAdd(6);
            Assert.Single(events);
            Assert.Equal(new[] { 1, 2, 3, 4, 6 }, collection);

            collection.Refresh();
            Assert.Equal(2, events.Count);
            Assert.Equal(NotifyCollectionChangedAction.Reset, events[1].Action);
        }

        [Fact]
        public void AddRangeEnumeratesItsSourceOnceAndAnnouncesSeveralItemsAsAReset()
        {
            var collection = new ExtObservableCollection<int>();
            var events = new List<NotifyCollectionChangedEventArgs>();
            collection.CollectionChanged += (s, e) => events.Add(e);
            // The projection counts how often the source is enumerated: one pass yields 1, and a
            // second pass would yield 2.
            int next = 0;

            collection.AddRange(new[] { 0 }.Select(i => ++next));
            ((IExtCollection)collection).AddRange(new[] { 5, 6 });

            Assert.Equal(new[] { 1, 5, 6 }, collection);
            Assert.Equal(new[] { 1 }, events[0].NewItems);
            // A collection view throws on an Add event that carries more than one item.
            Assert.Equal(NotifyCollectionChangedAction.Reset, events[1].Action);
        }
    }

    public class RelayCommandTests
    {
        [Fact]
        public void ExecutesItsDelegateAndAsksItsPredicate()
        {
            object executed = null;
            // Without a predicate, CanExecute returns true for any parameter, null included.
            var always = new RelayCommand(p => executed = p);
            var onlyStrings = new RelayCommand(p => { }, p => p is string);

            always.Execute("param");

            Assert.Equal("param", executed);
            Assert.True(always.CanExecute(null));
            Assert.True(onlyStrings.CanExecute("x"));
            Assert.False(onlyStrings.CanExecute(1));
            // A null execute delegate is rejected at construction.
            Assert.Throws<ArgumentNullException>(() => new RelayCommand(null));
        }
    }

    public class DialogViewModelTests
    {
        private class Dialog : DialogViewModel
        {
            /// <summary>
            /// Close is called from inside a derived class, so this wrapper lets the test trigger
            /// it.
            /// </summary>
            public void RaiseClose()
            {
                Close();
            }
        }

        [Fact]
        public void DialogResultNotifiesAndCloseRequestsClosing()
        {
            var dialog = new Dialog();
            string changed = null;
            bool closeRequested = false;
            // changed keeps the name of the last property that raised PropertyChanged.
            dialog.PropertyChanged += (s, e) => changed = e.PropertyName;
            dialog.RequestClose += () => closeRequested = true;

            dialog.DialogResult = true;
            dialog.RaiseClose();

            Assert.Equal("DialogResult", changed);
            Assert.True(closeRequested);
        }
    }

    public class StaticDynamicWrapperTests
    {
        public static class Statics
        {
            public static int Field = 1;
            public static string Property { get { return "property"; } }
            public static int Twice(int value) { return 2 * value; }
        }

        [Fact]
        public void ReachesStaticFieldsPropertiesAndMethods()
        {
            // Member lookups on the dynamic wrapper bind at run time to the static members of the
            // given type.
            dynamic wrapper = new StaticDynamicWrapper(typeof(Statics));

            Assert.Equal(1, (int)wrapper.Field);
            Assert.Equal("property", (string)wrapper.Property);
            Assert.Equal(6, (int)wrapper.Twice(3));
            // The cast to object forces the member lookup; a name the type lacks throws
            // RuntimeBinderException.
            Assert.Throws<RuntimeBinderException>(() => (object)wrapper.Unknown);
        }
    }

    /// <summary>
    /// Member order matters: EnumExtension is expected to yield Red and then Green.
    /// </summary>
    public enum Color
    {
        Red,
        Green
    }

    public class EnumTests
    {
        /// <summary>
        /// Answers only the key ColorRed, the enum type name followed by the member name, and null
        /// for every other key.
        /// </summary>
        private class OneResource : ResourceManager
        {
            public override string GetString(string name)
            {
                return name == "ColorRed" ? "Czerwony" : null;
            }
        }

        [Fact]
        public void ConverterGivesTheLocalizedNameOrTheMemberName()
        {
            ResourceManager saved = LocalizationManager.ResourceManager;
            LocalizationManager.ResourceManager = new OneResource();
            try
            {
                var converter = new EnumTypeConverter(typeof(Color));

                Assert.Equal("Czerwony", converter.ConvertTo(null, null, Color.Red, typeof(string)));
                // With no resource string for ColorGreen, the converter falls back to the member
                // name.
                Assert.Equal("Green", converter.ConvertTo(null, null, Color.Green, typeof(string)));
            }
            finally
            {
                LocalizationManager.ResourceManager = saved;
            }
        }

        [Fact]
        public void MarkupExtensionsProvideEnumValuesAndRanges()
        {
            Assert.Equal(new[] { Color.Red, Color.Green }, new EnumExtension(typeof(Color)).ProvideValue(null));
            // RangeExtension(1, 3) includes both ends; NumType double makes it yield boxed
            // doubles, hence the object[] comparison.
            Assert.Equal(new[] { 1, 2, 3 }, new RangeExtension(1, 3).ProvideValue(null));
            Assert.Equal(new object[] { 1.0, 2.0, 3.0 },
                         new RangeExtension(1, 3) { NumType = typeof(double) }.ProvideValue(null));
        }
    }

    public class ExtToolTests
    {
        private class Source
        {
            public string Name { get; set; }
            public int Id { get; set; }
            /// <summary>
            /// Source.Hidden can be written but not read, and Destination.Id can be read but not
            /// written; CopyProperties must skip both.
            /// </summary>
            public string Hidden { set { } }
        }

        private class Destination
        {
            public Destination() { Hidden = "kept"; }
            public string Name { get; set; }
            public int Id { get { return 7; } }
            public string Hidden { get; set; }
        }

        [Fact]
        public void UppercaseFirstRaisesTheFirstLetter()
        {
            Assert.Equal("English", "english".UppercaseFirst());
            Assert.Equal("", "".UppercaseFirst());
            // Empty and null both give an empty string, not an exception.
            Assert.Equal("", ExtTool.UppercaseFirst(null));
        }

        [Fact]
        public void CopyPropertiesCopiesByNameWhatCanBeReadAndWritten()
        {
            var destination = new Destination();

            ExtTool.CopyProperties(new Source { Name = "copied", Id = 1 }, destination);

            Assert.Equal("copied", destination.Name);
            // Id keeps the getter's 7 and Hidden keeps the constructor's value, as neither has
            // both a readable source and a writable target.
            Assert.Equal(7, destination.Id);
            Assert.Equal("kept", destination.Hidden);
        }
    }

    public class ExtUpdaterTests
    {
        /// <summary>
        /// Subscribes before starting the check, then waits up to 10 s on an event that the
        /// completion handler sets, possibly from another thread; a timeout fails the test.
        /// </summary>
        private static CheckCompletedEventArgs CheckAsync(string appsUrl)
        {
            var updater = new ExtLibrary.Updater(appsUrl);
            CheckCompletedEventArgs result = null;
            var done = new ManualResetEvent(false);
            updater.CheckForUpdatesCompleted += (s, e) => { result = e; done.Set(); };

            updater.CheckForUpdatesAsync();

            Assert.True(done.WaitOne(10000));
            return result;
        }

        [Fact]
        public void AsyncCheckReportsANewerVersionOfTheEntryAssembly()
        {
            AssemblyName entry = Assembly.GetEntryAssembly().GetName();
            string path = Path.GetTempFileName();
            // The list names the entry assembly with the next major version, for example 3.0 when
            // the assembly is version 2.x.
            File.WriteAllText(path,
                "<apps><app><name>" + entry.Name + "</name><version>" + new Version(entry.Version.Major + 1, 0) +
                "</version><url>http://localhost/setup.exe</url></app></apps>");
            try
            {
                CheckCompletedEventArgs result = CheckAsync(path);

                Assert.True(result.Found);
                Assert.False(result.Cancelled);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AsyncCheckOfAnUnreadableListReportsNoUpdates()
        {
            // The path leads to no file: the check still completes and reports Found false instead
            // of throwing into the caller.
            CheckCompletedEventArgs result = CheckAsync(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

            Assert.False(result.Found);
        }

        [Fact]
        public void EmptyAppsUrlThrows()
        {
            // A whitespace-only address is rejected with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new ExtLibrary.Updater(" "));
        }
    }
}
