/*
 * Holds one mail row: its global index and page counts, a copy of the server mail in MessageData,
 * the claim callback, and the row currently bound to it. SetMailData copies from either mail
 * message version. Only the _3 version sets endDate, so _2 mails keep 0, meaning no deadline.
 */
using DG.Tweening;
using System;
using UnityEngine;
using XDR;

public class MessageBoxListItemData
{
    /// <summary>
    /// 0-based across all pages, not within a page.
    /// </summary>
    public int index;
    public uint pageNo;
    public uint totalCount; //총 메일 개수
    public int mailCount;
    public MessageData mail;
    public bool isInbox = false;
    public Action<long> callBackProfile;
    public Action<int, long, long> callBackGet;
    public MessageBoxListItem itemObject;

    public class MessageData
    {
        public long mailNo;
        public long receivedDate;
        public string message;
        public sbyte type;
        public long chip;
        public long carat;
        public bool aquired;
        public long endDate;
        /// <summary>
        /// SetMailData replaces this with the server's object.
        /// </summary>
        public XXP_CASINO_Person_2 opponent = new XXP_CASINO_Person_2();
    }

    public void SetMailData(XXP_CASINO_Mail_2 _mail)
    {
        mail = new MessageData();
        mail.mailNo = _mail.mailNo;
        mail.opponent = _mail.opponent;
        mail.receivedDate = _mail.receivedDate;
        mail.message = _mail.message;
        mail.type = _mail.type;
        mail.chip = _mail.chip;
        mail.carat = _mail.carat;
        mail.aquired = _mail.aquired;
    }
    public void SetMailData(XXP_CASINO_Mail_3 _mail)
    {
        mail = new MessageData();
        mail.mailNo = _mail.mailNo;
        mail.opponent = _mail.opponent;
        mail.receivedDate = _mail.receivedDate;
        mail.message = _mail.message;
        mail.type = _mail.type;
        mail.chip = _mail.chip;
        mail.carat = _mail.carat;
        mail.aquired = _mail.aquired;
        mail.endDate = _mail.endDate;
    }
}
