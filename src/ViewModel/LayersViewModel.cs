/*
 * Holds the bound collection of bar view models and feeds it from a LayerDataGenerator. The
 * generator starts as soon as this view model is constructed and stops on Dispose. When a batch
 * has the same count as the collection, the existing items are updated in place. Otherwise the
 * collection is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using LucidWPF.Common;
using LucidWPF.Model;

namespace LucidWPF.ViewModel
{
    public class LayersViewModel : AbstractViewModel
    {
        private readonly LayerDataGenerator m_layerDataGenerator = new LayerDataGenerator();

        private ObservableCollection<LayerViewModel> m_Layers = new ObservableCollection<LayerViewModel>();

        public LayersViewModel()
        {
            m_layerDataGenerator.DataUpdated += OnDataUpdated;
            m_layerDataGenerator.Start();
        }

        protected override void OnDispose()
        {
            m_layerDataGenerator.Stop();
            // Detaching the handler drops the generator's reference to this view model.
            m_layerDataGenerator.DataUpdated -= OnDataUpdated;
        }

        public ObservableCollection<LayerViewModel> Layers
        {
            get { return m_Layers; }
            set
            {
                m_Layers = value; 
                DoPropertyChanged("Layers");
            }
        }

        private void OnDataUpdated(List<LayerModel> layerModels)
        {
            if(layerModels == null)
                return;

            // Items are matched by position, so item i always takes model i. With the default 200
            // bars, each tick raises 400 item notifications and then one for Layers.
            if(layerModels.Count == Layers.Count)
            {
                for(int i = 0; i < layerModels.Count; i++)
                {
                    Layers[i].Update(layerModels[i]);
                }

                DoPropertyChanged("Layers");
            }
            else
            {
                // Runs on the first batch, while the collection is still empty, and on any later
                // change in count. Clear and each Add raise collection-changed events.
                Layers.Clear();
                foreach(var layerModel in layerModels)
                {
                    Layers.Add(new LayerViewModel(layerModel));
                }
            }
        }
    }
}
