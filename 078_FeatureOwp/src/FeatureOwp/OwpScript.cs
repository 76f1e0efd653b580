/*
 * Base class for OWP feature scripts that manages a one-column password table in FeatureData.
 * Public read and write calls clear that table and queue a deferred action, which the subclass
 * implements. Reads are queued with FeatureValueNotSame and writes with FeatureValueSame.
 * Subclasses add decoded values through StorePasswordData and can write through
 * WritePasswordValues.
 */
using System;
using System.Data;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using CommLayer;
using Utility;
using NetworkLayout;

namespace FeatureOwp
{
    public abstract class OwpScript : FeatureScript
    {
        #region Construction

        protected OwpScript(ICommunicationManager commManager)
            : base(commManager)
        {
            DataTable passwordDataTable = new DataTable(FeatureSet.Owp.Password);
            passwordDataTable.Columns.Add(FeatureSet.Owp.Password, typeof(String));

            FeatureData.Add(FeatureSet.Owp.Password, passwordDataTable);
        }

        #endregion

        #region Reading

        public void ReadPassword(NetworkNode node)
        {
            // Clearing before queuing keeps rows from an earlier read or write out of the table
            // this read will fill.
            FeatureData[FeatureSet.Owp.Password].Clear();
            QueueAction(() => ReadPasswordData(node), FeatureSet.Owp.Password, CommLayerInterface.ReadWriteStatus.FeatureValueNotSame, node);
        }

        protected abstract void ReadPasswordData(NetworkNode node);

        #endregion

        #region Writing

        public void WritePassword(byte[] password, NetworkNode node, bool allowEnabledWrite)
        {
            FeatureData[FeatureSet.Owp.Password].Clear();
            QueueAction(() => WritePasswordData(password, node, allowEnabledWrite), FeatureSet.Owp.Password, CommLayerInterface.ReadWriteStatus.FeatureValueSame, node);
        }

        protected abstract void WritePasswordData(byte[] password, NetworkNode node, bool allowEnabledWrite);

        #endregion

        #region CallBack Functions

        protected void StorePasswordData(UInt32 password)
        {
            FeatureData[FeatureSet.Owp.Password].Rows.Add(password);
        }

        #endregion

        #region Support Functions

        protected void WritePasswordValues(byte[] password, NetworkNode node, UInt16 pwdMemorybank, byte pwdAddress)
        {
            // The password must be exactly four bytes; any other length throws before the device
            // is touched.
            if (password.Length != 4)
            {
                throw new ArgumentException(Strings.ResourceText7);
            }

            // The loop only looks for a nonzero byte. For example, {0,0,0,1} unlocks, writes all
            // four bytes, relocks and returns at index 3. An all-zero password falls through and
            // throws without any write.
            for (Int32 index = 0; index < password.Length; index++)
            {
                if (password[index] != 0)
                {
                    UnlockMemoryBank(pwdMemorybank, node);

                    WriteMemoryBank(pwdMemorybank, pwdAddress, password, node);

                    LockMemoryBank(pwdMemorybank, node);

                    return;
                }
            }

            throw new ArgumentException(Strings.ResourceText4);
        }

        protected abstract void HandlePasswordData(CommunicationMessage message);

        #endregion
	}
}
