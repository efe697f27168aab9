/*
 * Two serializable tree nodes each add one value to ReferenceFrameUIDNode, a UInt16 telegram type
 * or a byte lever arm, and their value constructors build TreeNodeUID from it. CompletelyEquals
 * and DeepCopy extend the base versions to cover that value.
 */
using System;
using Ixmebex.UID;

namespace ViewWrapper
{
    [Serializable]
    public class TelegramNode : ReferenceFrameUIDNode
    {

        public UInt16 TelegramType
        {
            get;
            set;
        }

        public TelegramNode()
        {
            TelegramType = 0;
        }

        public TelegramNode(UInt16 tType)
        {
            TelegramType = tType;
            // Only this constructor sets TreeNodeUID; the parameterless one leaves it as the base
            // class leaves it.
            TreeNodeUID = new DeviceUID(tType);
        }

        public override bool CompletelyEquals(BaseUIDNode node)
        {
            bool status = base.CompletelyEquals(node);
            TelegramNode other = node as TelegramNode;
            // The type is compared only after the base comparison passes, so a base mismatch
            // already returns false.
            if (status && TelegramType != other.TelegramType)
                status = false;
            return status;
        }

        public override void DeepCopy(ref BaseUIDNode newNode)
        {
            // A null target becomes a TelegramNode with this type, so base.DeepCopy fills an
            // object of the right subclass.
            if (newNode == null)
                newNode = new TelegramNode(this.TelegramType);
            base.DeepCopy(ref newNode);
        }

    }

    [Serializable]
    public class LeverArmNode : ReferenceFrameUIDNode
    {

        public byte LeverArm
        {
            get;
            set;
        }

        public LeverArmNode()
        {
            LeverArm = 0;
        }

        public LeverArmNode(byte tType)
        {
            LeverArm = tType;
            TreeNodeUID = new ShipReferenceFrameUID(tType);
        }

        public override bool CompletelyEquals(BaseUIDNode node)
        {
            bool status = base.CompletelyEquals(node);
            LeverArmNode other = node as LeverArmNode;
            if (status && LeverArm != other.LeverArm)
                status = false;
            return status;
        }

        public override void DeepCopy(ref BaseUIDNode newNode)
        {
            if (newNode == null)
                newNode = new LeverArmNode(this.LeverArm);
            base.DeepCopy(ref newNode);
        }

    }
}
