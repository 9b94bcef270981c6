/*
 * Defines a sequence activity whose only child is an empty transaction scope set to serializable
 * isolation; the designer method adds that child while CanModifyActivities is true and locks the
 * children again afterwards.
 */
using System;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using System.Workflow.ComponentModel.Serialization;
using System.Transactions;

namespace Demo01
{
    public class MyTrxActivity : SequenceActivity
    {
        public MyTrxActivity()
        {
            InitializeComponent();
        }

        private void codeActivity1_ExecuteCode(object sender, EventArgs e)
        {
        }

        #region Designer generated code

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            this.transactionScopeActivity1 = new System.Workflow.ComponentModel.TransactionScopeActivity();
            // 
            // transactionScopeActivity1
            // 
            this.transactionScopeActivity1.Name = "transactionScopeActivity1";
            this.transactionScopeActivity1.TransactionOptions.IsolationLevel = System.Transactions.IsolationLevel.Serializable;
            // 
            // MyTrxActivity
            // 
            this.Activities.Add(this.transactionScopeActivity1);
            this.Name = "MyTrxActivity";
            this.CanModifyActivities = false;

        }

        #endregion

        private System.Workflow.ComponentModel.TransactionScopeActivity transactionScopeActivity1;
    }
}
