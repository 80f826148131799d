/*
 * Plain data for one bar: a quantity and a pip value.
 */
namespace LucidWPF.Model
{
    public class LayerModel
    {
        public int Quantity { get; set; }
        public int Pip { get; set; }
    }
}
