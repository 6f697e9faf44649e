/*
 * Checks an UndoItem over a two-property Wells object. Undoing copies the saved old values into
 * the live object. It announces start and end on the aggregator registered in the container. It
 * also returns an item whose own Undo puts back the values that were replaced.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using DraviTec.CoreApp.Infrastructure.Undo;
using DraviTec.CoreApp.Infrastructure.Undo.Events;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Presentation.Undo;
using Unity;
using Xunit;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The undo of a dialog's transfer object (the clogging dialog's wells): the old values go back
    /// into the object, and the view models hear start and end of the undo.
    /// </summary>
    public class UndoItemTests
    {
        /// <summary>
        /// One string and one int property, so the test sees both a reference value and a value
        /// type restored.
        /// </summary>
        public class Wells
        {
            public string Marked { get; set; }

            public int Count { get; set; }
        }

        [Fact]
        public void UndoRestoresTheOldValuesAndItsResultRedoesTheChange()
        {
            // Clears any locator an earlier test left; the aggregator the item announces on is the
            // one registered in the container.
            ServiceLocator.SetLocatorProvider(() => null);
            var eventAggregator = new EventAggregator();
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(eventAggregator);
            var heard = new List<string>();
            eventAggregator.GetEvent<StartUndoEvent>().Subscribe(a => heard.Add("start " + a.UndoType.Name));
            eventAggregator.GetEvent<EndUndoEvent>().Subscribe(a => heard.Add("end " + a.UndoType.Name));

            var wells = new Wells { Marked = "A1,B1", Count = 2 };
            // The live object holds A1,B1 and 2, the saved old values A1 and 1, so undoing must
            // turn 2 back into 1.
            IUndoItem undo = new UndoItem<Wells>(wells, new Wells { Marked = "A1", Count = 1 }, "mark", container);

            IUndoItem redo = undo.Undo();
            Assert.Equal("A1", wells.Marked);
            Assert.Equal(1, wells.Count);
            // Start is heard before end, each carrying the undo item's type name.
            Assert.Equal(new[] { "start " + typeof(UndoItem<Wells>).Name, "end " + typeof(UndoItem<Wells>).Name }, heard.ToArray());

            // Undoing the returned item puts back A1,B1 and 2, the values held before the first
            // undo.
            redo.Undo();
            Assert.Equal("A1,B1", wells.Marked);
            Assert.Equal(2, wells.Count);
        }
    }
}
