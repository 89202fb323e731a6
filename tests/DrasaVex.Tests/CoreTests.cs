/*
 * Runs a small bootstrapper subclass through the module flow. ConfigureModules initialises a
 * module, the module registers a named loader in the Unity container, and Run then resolves every
 * loader and calls Load, which records the loader's name in the static Loaded list. The boot also
 * sets up the service locator and the event aggregator that the second test needs for program
 * events and composite commands. The version comparer is tested on its own, both ways round for
 * each pair.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using DrasaVex.Core;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Domain.Events;
using Prism.Commands;
using Prism.Events;
using Unity;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>DrasaVex.Core: the bootstrapper with a module and its loader, as 020 and 033 use it; version order.</summary>
    public class CoreTests
    {
        /// <summary>
        /// This list is static and shared, so the first test clears it before booting, since each
        /// Run adds one entry per registered loader.
        /// </summary>
        public static readonly List<string> Loaded = new List<string>();

        class Module : IB2Module
        {
            readonly IUnityContainer _container;
            public Module(IUnityContainer container) { _container = container; }
            /// <summary>
            /// The loader is registered under its type's full name because Unity's ResolveAll
            /// returns only named registrations. Without the name, Run would load nothing.
            /// </summary>
            public void Initialize() => _container.RegisterType<IB2ModuleLoader, Loader>(typeof(Loader).FullName);
        }

        class Loader : IB2ModuleLoader
        {
            /// <summary>
            /// Name is the nested type's full name, which is what the first test compares with
            /// typeof(Loader).ToString().
            /// </summary>
            public Loader(IUnityContainer container) { Name = GetType().ToString(); }
            public string Name { get; set; }
            public void Load() => Loaded.Add(Name);
        }

        class Boot : B2Bootstrapper
        {
            protected override void ConfigureModules() => new Module(Container).Initialize();

            public override void Run()
            {
                // base.Run is what calls ConfigureModules, so the loaders can only be resolved
                // after it returns.
                base.Run();
                foreach (var loader in Container.ResolveAll<IB2ModuleLoader>())
                    loader.Load();
            }
        }

        [Fact]
        public void BootstrapperConfiguresModulesAndTheirLoadersRun()
        {
            Loaded.Clear();
            var boot = new Boot();
            boot.Run();
            Assert.Equal(new[] { typeof(Loader).ToString() }, Loaded);
            // Run hands its own container to the service locator, and the event aggregator
            // resolves as one shared instance.
            Assert.Same(boot.Container, ServiceLocator.Current.GetInstance<IUnityContainer>());
            Assert.Same(ServiceLocator.Current.GetInstance<EventAggregator>(), ServiceLocator.Current.GetInstance<EventAggregator>());
        }

        [Fact]
        public void ProgramEventsReachSubscribersAndCommandsFollowTheirDocument()
        {
            // A fresh boot makes sure the static event helpers find a configured locator even when
            // this test runs first.
            new Boot().Run();
            int refreshed = 0;
            System.Action<RefreshAllEvent.Args> onRefresh = a => refreshed++;
            RefreshAllEvent.SubscribeToMe(onRefresh);
            RefreshAllEvent.PublishMe();
            RefreshAllEvent.UnsubscribeFromMe(onRefresh);
            // The handler was removed before this second publish, so the count stays at 1.
            RefreshAllEvent.PublishMe();
            Assert.Equal(1, refreshed);

            // A document window registers its save command with the program's composite command.
            bool canSave = false, saved = false;
            var save = new DelegateCommand(() => saved = true, () => canSave);
            // The composite reports CanExecute false while the registered command's predicate is
            // false. Execute passes through to the registered command and sets saved. The command
            // is unregistered so the static composite does not keep it for other tests.
            DocumentCommands.SaveCommand.RegisterCommand(save);
            Assert.False(DocumentCommands.SaveCommand.CanExecute(null));
            canSave = true;
            save.RaiseCanExecuteChanged();
            Assert.True(DocumentCommands.SaveCommand.CanExecute(null));
            DocumentCommands.SaveCommand.Execute(null);
            DocumentCommands.SaveCommand.UnregisterCommand(save);
            Assert.True(saved);
        }

        [Theory]
        [InlineData("5.24.1.10", "5.24.1.9", 1)]
        [InlineData("5.24.1.3", "5.25.0.0", -1)]
        [InlineData("5.24.1.3", "5.24.1.3", 0)]
        [InlineData("5.24", "5.24.0.0", 0)]
        public void VersionComparerOrdersByNumbers(string a, string b, int expected)
        {
            Assert.Equal(expected, VersionComparer.Compare(a, b));
            Assert.Equal(-expected, VersionComparer.Compare(b, a));
        }

        [Fact]
        public void VersionComparerRejectsEmptyAndMalformedVersions()
        {
            // An empty version throws ArgumentException, while a part that is not a number, or an
            // empty part between dots, throws FormatException.
            Assert.Throws<ArgumentException>(() => VersionComparer.Compare("", "5.24.1.3"));
            Assert.Throws<FormatException>(() => VersionComparer.Compare("5.24.x.3", "5.24.1.3"));
            Assert.Throws<FormatException>(() => VersionComparer.Compare("5..1.3", "5.24.1.3"));
        }
    }
}
