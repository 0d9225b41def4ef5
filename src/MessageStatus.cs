/*
 * Carries status messages to subscribers through one static event. MessageEventArgs keeps a hex
 * string and its byte array in step: setting Message parses the text into MessageBytes, and
 * setting MessageBytes copies the array and formats Message, so either form can be read whichever
 * was set. MessageStatus.Show either builds an args object from two texts and a state or forwards
 * a prepared one, and raises MessageRespond only when a handler is attached.
 */
namespace SOLRINIX.Bases
{
  using System;
  using System.Drawing;

  public delegate void MessageEventHandler(object sender, MessageEventArgs e);

  public sealed class MessageEventArgs : EventArgs
  {
    private string _message;
    private string _messageEng;
    private byte[] _messagebytes;
    private int _status;
    private int _type;
    private Color _color;

    public string Message
    {
      get { return _message; }

      set
      {
        _message = value;
        try
        {
          // Text that RegexBase.IsHex rejects, such as ordinary words, leaves MessageBytes as a
          // single zero byte instead of throwing.
          _messagebytes = ConvertData.HexStringToByteArray(_message);
        }
        catch (Exception err)
        {
          Console.WriteLine(err.ToString());
        }
      }
    }

    public string MessageENG
    {
      get { return _messageEng; }

      set { _messageEng = value; }
    }

    public byte[] MessageBytes
    {
      get { return _messagebytes; }

      set
      {
        // The array is cloned so later changes by the caller don't alter the stored bytes; Message
        // becomes the spaced hex form, such as "0A FF ".
        _messagebytes = (byte[])value.Clone();
        try
        {
          _message = ConvertData.ByteArrayToHexString(_messagebytes);
        }
        catch (Exception err)
        {
          Console.WriteLine(err.ToString());
        }
      }
    }

    public int Status
    {
      get { return _status; }

      set { _status = value; }
    }

    public int Type
    {
      get { return _type; }

      set { _type = value; }
    }

    public Color ForeColor
    {
      get { return _color; }

      set { _color = value; }
    }

    public MessageEventArgs()
    {
      // Assigning through the property rather than the field also fills MessageBytes.
      Message = "";
      _status = 0;
      _type = 0;
      _color = Color.Green;
    }

    public MessageEventArgs(string message, int status)
    {
      Message = message;
      _status = status;
      _type = 0;
      _color = Color.Green;
    }

    public MessageEventArgs(ActionType type, int status)
    {
      // Message holds type's ToString text and Type holds its int value.
      Message = type.ToString();
      _status = status;
      _type = (int)type;
      _color = Color.Green;
    }

    public MessageEventArgs(byte[] messagebytes, int status)
    {
      MessageBytes = messagebytes;
      _status = status;
      _type = 0;
      _color = Color.Green;
    }

    public MessageEventArgs(string message, Color color)
    {
      Message = message;
      _status = 0;
      _type = 0;
      _color = color;
    }

    public MessageEventArgs(byte[] messagebytes, Color color)
    {
      MessageBytes = messagebytes;
      _status = 0;
      _type = 0;
      _color = color;
    }

    public MessageEventArgs(string message, int mark, int type)
    {
      Message = message;
      _status = mark;
      _type = type;
      _color = Color.Green;
    }

    public MessageEventArgs(byte[] messagebytes, int mark, int type)
    {
      MessageBytes = messagebytes;
      _status = mark;
      _type = type;
      _color = Color.Green;
    }

    public MessageEventArgs(string message, int mark, Color color)
    {
      Message = message;
      _status = mark;
      _type = 0;
      _color = color;
    }

    public MessageEventArgs(byte[] messagebytes, int mark, Color color)
    {
      MessageBytes = messagebytes;
      _status = mark;
      _type = 0;
      _color = color;
    }

    public MessageEventArgs(string message, int mark, int type, Color color)
    {
      Message = message;
      _status = mark;
      _type = type;
      _color = color;
    }

    public MessageEventArgs(byte[] messagebytes, int mark, int type, Color color)
    {
      MessageBytes = messagebytes;
      _status = mark;
      _type = type;
      _color = color;
    }
  }

  public class MessageStatus
  {
    /// <summary>
    /// The event is static, so handlers stay attached for the life of the process until they are
    /// removed.
    /// </summary>
    public static event MessageEventHandler MessageRespond;

    public static void Show(string messageEN, string messageCH, int state)
    {
      // Message is set through its property, so MessageBytes is derived from messageCH just as in
      // the constructors.
      MessageEventArgs e = new MessageEventArgs()
      {
        Message = messageCH,
        MessageENG = messageEN,
        Status = state
      };
      if (MessageRespond != null)
        MessageRespond(new object(), e);
    }
    public static void Show(object sender, MessageEventArgs e)
    {
      if (MessageRespond != null)
        MessageRespond(sender, e);
    }
  }
}
