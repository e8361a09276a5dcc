namespace Parazit
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox ChatLogTextBox;
        private System.Windows.Forms.TextBox UserInputTextBox;
        private System.Windows.Forms.Button SendButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            UserInputTextBox = new System.Windows.Forms.TextBox();
            ChatLogTextBox = new System.Windows.Forms.TextBox();
            SendButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // UserInputTextBox
            // 
            UserInputTextBox.Location = new System.Drawing.Point(38, 939);
            UserInputTextBox.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            UserInputTextBox.Multiline = true;
            UserInputTextBox.Name = "UserInputTextBox";
            UserInputTextBox.Size = new System.Drawing.Size(1258, 135);
            UserInputTextBox.TabIndex = 0;
            UserInputTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(UserInputTextBox_KeyDown);
            // 
            // ChatLogTextBox
            // 
            ChatLogTextBox.Location = new System.Drawing.Point(38, 34);
            ChatLogTextBox.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            ChatLogTextBox.Multiline = true;
            ChatLogTextBox.Name = "ChatLogTextBox";
            ChatLogTextBox.ReadOnly = true;
            ChatLogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            ChatLogTextBox.Size = new System.Drawing.Size(1258, 846);
            ChatLogTextBox.TabIndex = 1;
            // 
            // SendButton
            // 
            SendButton.Location = new System.Drawing.Point(1032, 939);
            SendButton.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            SendButton.Name = "SendButton";
            SendButton.Size = new System.Drawing.Size(272, 142);
            SendButton.TabIndex = 2;
            SendButton.Text = "Send";
            SendButton.UseVisualStyleBackColor = true;
            SendButton.Click += new System.EventHandler(SendButton_Click);
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(19F, 37F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new System.Drawing.Size(1343, 1116);
            Controls.Add(SendButton);
            Controls.Add(UserInputTextBox);
            Controls.Add(ChatLogTextBox);
            Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            Name = "Form1";
            Text = "Parazit © Developed by JALNOTRA";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
