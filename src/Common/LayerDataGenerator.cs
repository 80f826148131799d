/*
 * Emits a fresh list of NumberOfBars layer models on every DispatcherTimer tick and hands it to
 * DataUpdated subscribers. Within a list, Quantity alternates between MaxQuantity and MinQuantity.
 * The starting value flips on each tick, so every bar toggles between max and min once per
 * interval. Start and Stop check IsEnabled first, so repeated calls are harmless.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using LucidWPF.Model;

namespace LucidWPF.Common
{
    public class LayerDataGenerator
    {
        public static int NumberOfBars = 200;
        public static int MinQuantity = 0;
        public static int MaxQuantity = 100;
        /// <summary>
        /// Read only in the constructor, so changing it later leaves existing generators at their
        /// old interval.
        /// </summary>
        public static int UpdateInterval = 300;//ms

        private DispatcherTimer m_dispatcherTimer;

        private bool m_startWithMax = true;

        public LayerDataGenerator()
        {
            m_dispatcherTimer = new DispatcherTimer();
            m_dispatcherTimer.Tick += DispatcherTimerOnTick;
            m_dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, UpdateInterval);
        }

        public void Start()
        {
            if (!m_dispatcherTimer.IsEnabled)
                m_dispatcherTimer.Start();
        }

        public void Stop()
        {
            if(m_dispatcherTimer.IsEnabled)
                m_dispatcherTimer.Stop();
        }

        private void DispatcherTimerOnTick(object sender, EventArgs e)
        {
            var layerModels = new List<LayerModel>();
  
            // For example, with the defaults tick one yields 100, 0, 100, … and tick two yields 0,
            // 100, 0, ….
            var toEnableMax = m_startWithMax;
            for (int i = 0; i < NumberOfBars; i++)
            {
                var layerModel = new LayerModel();
                layerModel.Quantity = toEnableMax ? MaxQuantity : MinQuantity;
                toEnableMax = !toEnableMax;
                layerModels.Add(layerModel);
            }

            m_startWithMax = !m_startWithMax;
            OnDataUpdated(layerModels);

        }

        #region Events

        /// <summary>
        /// Starting with an empty handler lets OnDataUpdated raise the event without a null check,
        /// even when there are no subscribers.
        /// </summary>
        public event Action<List<LayerModel>> DataUpdated = arg => { };

        protected virtual void OnDataUpdated(List<LayerModel> arg)
        {
            DataUpdated(arg);
        }
        #endregion
    }
}
