/*
 * Base for pooled components tied to a ComponentObject: it holds the owner and a name, gives
 * subclasses empty Added and Removed hooks, and clears the owner on both ResetData and GiveUp but
 * the name only on ResetData.
 */
using UnityBase.ObjPool;
using SceneBase.SceneObjects;

namespace SceneBase.Components
{
    public class Component : RecyclableObj, IComponent
    {
        protected ComponentObject m_Owner;
        public virtual ComponentObject owner
        {
            get { return m_Owner; }
            set { m_Owner = value; }
        }

        private string m_Name = "";
        public virtual string compName
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public virtual void Added()
        {
        }

        public virtual void Removed()
        {
        }

        public override void ResetData()
        {
            m_Owner = null;
            m_Name = "";
            base.ResetData();
        }

        public override void GiveUp()
        {
            m_Owner = null;
            base.GiveUp();
        }
    }
}
