// SceneBase component contract.
using SceneBase.SceneObjects;

namespace SceneBase.Components
{
    public interface IComponent
    {
        /// <summary>
        /// Both owner and compName have setters, so they can be assigned from outside the
        /// component.
        /// </summary>
        ComponentObject owner { get; set; }
        string compName { get; set; }
        void Added();
        void Removed();
    }
}
