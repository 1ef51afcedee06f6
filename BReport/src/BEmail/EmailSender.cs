using System;
using System.Net;
using System.Net.Mail;

namespace BEmail
{
    /// <summary>
    /// What is done with the attachments once the mail is sent.
    /// </summary>
    public enum Action
    {
        None = 0
    }

    /// <summary>
    /// Sends a mail through an SMTP server.
    /// </summary>
    public static class EmailSender
    {
        /// <summary>
        /// Sends the mail; address lists are separated by ';' or ','. attachments is a ';'-separated
        /// list of files. True when the server took the mail; a failure throws.
        /// </summary>
        public static bool Send(string displayName, string host, int port, bool enableSsl, string userName, string password,
            string from, string subject, string body, bool isBodyHtml, string attachments, string to, string cc, string bcc,
            MailPriority priority, string replyTo, string readReceiptTo, Action action)
        {
            using (MailMessage message = new MailMessage())
            {
                message.From = new MailAddress(from, displayName);
                AddAddresses(message.To, to);
                AddAddresses(message.CC, cc);
                AddAddresses(message.Bcc, bcc);
                AddAddresses(message.ReplyToList, replyTo);
                if (!string.IsNullOrEmpty(readReceiptTo))
                    message.Headers.Add("Disposition-Notification-To", readReceiptTo);
                message.Subject = subject;
                message.Body = body;
                message.IsBodyHtml = isBodyHtml;
                message.Priority = priority;
                foreach (string file in (attachments ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    message.Attachments.Add(new Attachment(file.Trim()));
                try
                {
                    using (SmtpClient client = new SmtpClient(host, port))
                    {
                        client.EnableSsl = enableSsl;
                        if (!string.IsNullOrEmpty(userName))
                            client.Credentials = new NetworkCredential(userName, password);
                        client.Send(message);
                    }
                }
                finally
                {
                    // Mono's MailMessage.Dispose leaves the attached files open.
                    foreach (Attachment attachment in message.Attachments)
                        attachment.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// Sends an e-mail delivery through the mail server the settings keep (their e-mail page):
        /// to its recipients, with its subject and body and the file attached. A failure throws.
        /// </summary>
        public static bool Send(ElleNex.EmailData data, string attachment)
        {
            ZenveTro.EmailServerSettings mail = ZenveTro.AppSettings.GetInstance().Email;
            return Send(mail.DisplayName.Value, mail.ServerName.Value, ZalriLor.Functions.Convert.ToInt(mail.Port.Value), ZalriLor.Functions.Convert.ToInt(mail.Encryption.Value) == (int)ZalriLor.EmailEncryptions.SSL,
                mail.UserName.Value, mail.Password, mail.UserName.Value, data.Subject, data.Body, false, attachment, data.To, data.Cc, data.Bcc, MailPriority.Normal, "", "", Action.None);
        }

        private static void AddAddresses(MailAddressCollection list, string addresses)
        {
            foreach (string address in (addresses ?? "").Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                list.Add(address.Trim());
        }
    }
}
