/*
 * Sends mail over SMTP using the server, port and SSL flag given at construction, which every send
 * method reuses. Send builds a System.Net.Mail message and reports the outcome as a bool. The two
 * SendAsync methods use MailKit: one sends a ready MimeMessage, and the other builds an HTML
 * message with attachments first. CreateReplyMessage builds a quoted plain-text reply without
 * sending it.
 */
using MailKit;
using MailKit.Net.Smtp;
using MimeKit;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;

namespace Sytevo.CommonLib.Mail
{
    public class MailHelper
    {
        public string smtp_server { get; set; }
        public int smtp_port { get; set; }
        public bool is_ssl { get; set; }

        public MailHelper(string smtp_server, int smtp_port, bool is_ssl)
        {
            this.smtp_server = smtp_server;
            this.smtp_port = smtp_port;
            this.is_ssl = is_ssl;
        }
        /// <summary>
        /// Authenticates with frommail as the user name; returns false if building or sending the
        /// message throws, and true otherwise.
        /// </summary>
        public bool Send(string frommail, string password, string tomail, string title, string body, bool isBodyHtml = true)
        {
            try
            {
                MailMessage message = new MailMessage();
                message.From = new MailAddress(frommail);
                message.To.Add(tomail);
                message.Subject = title;
                message.Body = body;
                message.IsBodyHtml = isBodyHtml;
                // Asks the server for a delivery status notification only when delivery fails.
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                using (System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(smtp_server, smtp_port))
                {
                    client.EnableSsl = is_ssl;
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    client.UseDefaultCredentials = false;
                    client.Credentials = new NetworkCredential(frommail, password);
                    client.Send(message);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Using MailKit/MimeKit for .NET Core
        /// </summary>
        public async Task<MimeMessage> SendAsync(MimeMessage message, string username, string password)
        {
            // Returns the same message on success, and null if connecting, authenticating or
            // sending throws.
            try
            {
                using (var client = new MailKit.Net.Smtp.SmtpClient())
                {
                    // Removing XOAUTH2 keeps the client from choosing OAuth, so the user name and
                    // password below go through another offered mechanism.
                    client.AuthenticationMechanisms.Remove("XOAUTH2");
                    await client.ConnectAsync(smtp_server, smtp_port, is_ssl).ConfigureAwait(false);
                    await client.AuthenticateAsync(username, password).ConfigureAwait(false);
                    await client.SendAsync(message).ConfigureAwait(false);
                    await client.DisconnectAsync(true).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                return null;
            }

            return message;
        }
        /// <summary>
        /// Authenticates with fromEmailAddress as the user name. Unlike the other overload, this
        /// one returns the message even on failure; the catch only removes its Message-Id header.
        /// </summary>
        public async Task<MimeMessage> SendAsync(string fromDisplayName, string fromEmailAddress, string password, string toName, string toEmailAddress, string subject, string message, params MailAttachment[] attachments)
        {
            
            var email = new MimeMessage();
            try
            {
                email.From.Add(new MailboxAddress(fromDisplayName, fromEmailAddress));
                email.To.Add(new MailboxAddress(toName, toEmailAddress));
                email.Subject = subject;

                var body = new BodyBuilder
                {
                    HtmlBody = message
                };
                // Attachments are converted and added in order. If one conversion throws, nothing
                // is sent and the message goes through the catch.
                foreach (var attachment in attachments)
                {
                    using (var stream = await attachment.ContentToStreamAsync())
                    {
                        body.Attachments.Add(attachment.FileName, stream);
                    }
                }

                email.Body = body.ToMessageBody();

                using (var client = new MailKit.Net.Smtp.SmtpClient())
                {
                    client.AuthenticationMechanisms.Remove("XOAUTH2");
                    await client.ConnectAsync(smtp_server, smtp_port, is_ssl).ConfigureAwait(false);
                    await client.AuthenticateAsync(fromEmailAddress, password).ConfigureAwait(false);
                    await client.SendAsync(email).ConfigureAwait(false);
                    await client.DisconnectAsync(true).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                email.Headers.Remove(HeaderId.MessageId);
            }

            return email;
        }
        /// <summary>
        /// Picks reply recipients from Reply-To, else From, else Sender; reply-to-all also copies
        /// the original To and Cc.
        /// </summary>
        public static MimeMessage CreateReplyMessage(MimeMessage message, bool replyToAll)
        {
            var reply = new MimeMessage();

            if (message.ReplyTo.Count > 0)
            {
                reply.To.AddRange(message.ReplyTo);
            }
            else if (message.From.Count > 0)
            {
                reply.To.AddRange(message.From);
            }
            else if (message.Sender != null)
            {
                reply.To.Add(message.Sender);
            }

            if (replyToAll)
            {
                reply.To.AddRange(message.To);
                reply.Cc.AddRange(message.Cc);
            }

            // The check ignores case, so "RE: Hi" is kept as it is, while "Hi" becomes "Re:Hi"
            // with no space.
            if (!message.Subject.StartsWith("Re:", StringComparison.OrdinalIgnoreCase))
                reply.Subject = "Re:" + message.Subject;
            else
                reply.Subject = message.Subject;

            // Threading headers are set only when the original has a Message-Id. References
            // becomes the original chain with that id appended, so chain A, B plus id C gives A,
            // B, C.
            if (!string.IsNullOrEmpty(message.MessageId))
            {
                reply.InReplyTo = message.MessageId;
                foreach (var id in message.References)
                    reply.References.Add(id);
                reply.References.Add(message.MessageId);
            }

            using (var quoted = new StringWriter())
            {
                // The attribution uses Sender, else the first From mailbox, and shows the name if
                // present, else the address; the date uses the "f" format.
                var sender = message.Sender ?? message.From.Mailboxes.FirstOrDefault();

                quoted.WriteLine("On {0}, {1} wrote:", message.Date.ToString("f"), !string.IsNullOrEmpty(sender.Name) ? sender.Name : sender.Address);
                using (var reader = new StringReader(message.TextBody))
                {
                    string line;

                    while ((line = reader.ReadLine()) != null)
                    {
                        // Each line of the original text body gets a "> " prefix; the HTML body is
                        // not used.
                        quoted.Write("> ");
                        quoted.WriteLine(line);
                    }
                }

                reply.Body = new TextPart("plain")
                {
                    Text = quoted.ToString()
                };
            }

            return reply;
        }
    }
}
