/*
 * Wraps one LayerModel for binding and raises a notification from each property setter.
 */
using LucidWPF.Model;

namespace LucidWPF.ViewModel
{
    public class LayerViewModel : AbstractViewModel
    {
        private int m_Quantity;
        private int m_Pip;

        public LayerViewModel()
        {
        }

        public LayerViewModel(LayerModel layerModel)
        {
            Update(layerModel);            
        }

        public int Quantity
        {
            get { return m_Quantity; }
            set
            {
                // The setter does not compare old and new values, so every assignment notifies.
                m_Quantity = value;
                DoPropertyChanged("Quantity");
            }
        }

        public int Pip
        {
            get { return m_Pip; }
            set
            {
                m_Pip = value;
                DoPropertyChanged("Pip");
            }
        }

        /// <summary>
        /// Sets both values through their setters, so each Update raises two notifications even
        /// when nothing changed.
        /// </summary>
        public void Update(LayerModel layerModel)
        {
            Quantity = layerModel.Quantity;
            Pip = layerModel.Pip;
        }
    }
}
