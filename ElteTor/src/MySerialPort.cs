/*
 * Wraps SerialPort with virtual members that each forward straight to the base implementation, so
 * a subclass can replace the port state checks, opening, closing and all reads and writes. Every
 * constructor passes its arguments unchanged to the matching SerialPort constructor.
 */
using System.ComponentModel;
using System.IO.Ports;

namespace ElteTor
{
    public class MySerialPort : SerialPort
    {

        /// <summary>
        /// These members are declared virtual with the same names as SerialPort's non-virtual
        /// members, so they hide rather than override them. A call through a SerialPort-typed
        /// reference runs the base member, and only calls made through MySerialPort reach a
        /// subclass override.
        /// </summary>
        public virtual int BytesToRead => base.BytesToRead;

        public virtual bool IsOpen => base.IsOpen;

        public MySerialPort()
        {            
        }

        public MySerialPort(IContainer container)
        : base(container)
        {            
        }

        public MySerialPort(string portName)
        : base(portName)
        {            
        }

        public MySerialPort(string portName, int baudRate)
        : base(portName,baudRate)
        {            
        }

        public MySerialPort(string portName, int baudRate, Parity parity)
        : base(portName, baudRate, parity)
        {            
        }
        public MySerialPort(string portName, int baudRate, Parity parity, int dataBits)
        :base(portName, baudRate, parity, dataBits)
        {            
        }
        public MySerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        : base(portName, baudRate, parity, dataBits, stopBits)
        {            
        }

        public virtual void Open()
        {
            base.Open();
        }

        public virtual void Close()
        {
            base.Close();
        }

        /// <summary>
        /// Returns only what is already buffered, without waiting, so the result can be empty.
        /// </summary>
        public virtual string ReadExisting()
        {
            return base.ReadExisting();
        }

        public virtual void Write(string txt)
        {
            base.Write(txt);
        }

        public virtual void Write(byte[] buffer, int offset, int count)
        {
            base.Write(buffer, offset, count);
        }

        public virtual void Write(char[] buffer, int offset, int count)
        {
            base.Write(buffer, offset, count);
        }

        public virtual int Read(byte[] buffer, int offset, int count)
        {
            return base.Read(buffer, offset, count);
        }

        public virtual int Read(char[] buffer, int offset, int count)
        {
            return base.Read(buffer, offset, count);
        }

        public virtual int ReadByte()
        {
            return base.ReadByte();
        }

        public virtual int ReadChar()
        {
            return base.ReadChar();
        }

        /// <summary>
        /// Blocks until the port's NewLine sequence arrives or ReadTimeout passes, and returns the
        /// text without the terminator.
        /// </summary>
        public virtual string ReadLine()
        {
            return base.ReadLine();
        }

        public virtual string ReadTo(string value)
        {
            return base.ReadTo(value);
        }

    }
}
