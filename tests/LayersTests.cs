/*
 * Tests the layer data generator and view model by pumping the test thread's dispatcher, so their
 * timer ticks run on that thread. Each test records what is raised, checks the values, then stops
 * or disposes the object and pumps for three update intervals to confirm nothing more arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using LucidWPF.Common;
using LucidWPF.Model;
using LucidWPF.ViewModel;
using Xunit;

namespace LucidWPF.Tests
{
    public class LayersTests
    {
        /// <summary>
        /// Pumps this thread's dispatcher until done() holds or the time is up, so a broken timer
        /// fails the test instead of hanging it.
        /// </summary>
        private static void RunUntil(Func<bool> done, int milliseconds)
        {
            var frame = new DispatcherFrame();
            var deadline = DateTime.UtcNow.AddMilliseconds(milliseconds);
            var check = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(10) };
            // Setting Continue to false ends the frame, either when the condition holds or once
            // the deadline passes.
            check.Tick += (sender, e) => { if (done() || DateTime.UtcNow > deadline) frame.Continue = false; };
            check.Start();
            // PushFrame blocks here while still handling dispatcher messages, including the
            // generator's timer ticks.
            Dispatcher.PushFrame(frame);
            // Stopping the check timer keeps it from firing during later frames in the same test.
            check.Stop();
        }

        [Fact]
        public void GeneratorAlternatesRowsAndInvertsEachTickUntilStopped()
        {
            var generator = new LayerDataGenerator();
            var lists = new List<List<LayerModel>>();
            generator.DataUpdated += lists.Add;

            generator.Start();
            RunUntil(() => lists.Count >= 2, 3000);
            generator.Stop();
            var countAtStop = lists.Count;

            Assert.True(countAtStop >= 2, "the generator did not tick twice");
            for (int i = 0; i < LayerDataGenerator.NumberOfBars; i++)
            {
                // On the first tick even rows expect MaxQuantity and odd rows MinQuantity. The
                // second tick expects MaxQuantity minus that value, so an even row goes from
                // MaxQuantity to 0.
                var expected = i % 2 == 0 ? LayerDataGenerator.MaxQuantity : LayerDataGenerator.MinQuantity;
                Assert.Equal(expected, lists[0][i].Quantity);
                Assert.Equal(LayerDataGenerator.MaxQuantity - expected, lists[1][i].Quantity);
            }
            Assert.Equal(LayerDataGenerator.NumberOfBars, lists[0].Count);
            Assert.Equal(LayerDataGenerator.NumberOfBars, lists[1].Count);

            // A condition that is never true makes this a fixed wait, long enough for three ticks
            // if the generator had kept running.
            RunUntil(() => false, 3 * LayerDataGenerator.UpdateInterval);
            Assert.Equal(countAtStop, lists.Count);
        }

        [Fact]
        public void ViewModelFillsLayersThenUpdatesTheSameRowsInPlace()
        {
            var viewModel = new LayersViewModel();
            RunUntil(() => viewModel.Layers.Count > 0, 3000);
            Assert.Equal(200, viewModel.Layers.Count);

            var rows = viewModel.Layers.ToList();
            var first = rows.Select(row => row.Quantity).ToList();
            var changed = new List<string>();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            RunUntil(() => changed.Contains("Layers"), 3000);

            Assert.Contains("Layers", changed);
            for (int i = 0; i < rows.Count; i++)
            {
                // Assert.Same requires the very same row objects, so the update must change
                // Quantity in place rather than replace rows.
                Assert.Same(rows[i], viewModel.Layers[i]);
                Assert.Equal(LayerDataGenerator.MaxQuantity - first[i], viewModel.Layers[i].Quantity);
            }

            viewModel.Dispose();
            changed.Clear();
            RunUntil(() => false, 3 * LayerDataGenerator.UpdateInterval);
            // No PropertyChanged after Dispose shows that disposing stops the updates.
            Assert.Empty(changed);
        }
    }
}
