// Stand-in for the host's SDK: the in-memory COM stream the host uses to persist ActiveX
// components (Perception.Common.PersistStream) and the persistence interface such components
// offer (Perception.Interfaces.IPersistStreamInit). Real work: bytes written are read back.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;

namespace Perception.Common
{
    /// <summary>An IStream kept in memory.</summary>
    public class PersistStream : IStream
    {
        private readonly MemoryStream m_Stream = new MemoryStream();

        public long Position
        {
            get { return m_Stream.Position; }
            set { m_Stream.Position = value; }
        }

        public long Length => m_Stream.Length;

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int n = m_Stream.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt32(pcbRead, n);
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            m_Stream.Write(pv, 0, cb);
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt32(pcbWritten, cb);
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            long pos = m_Stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero) Marshal.WriteInt64(plibNewPosition, pos);
        }

        public void SetSize(long libNewSize) => m_Stream.SetLength(libNewSize);

        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            var buffer = new byte[Math.Min(cb, m_Stream.Length - m_Stream.Position)];
            int n = m_Stream.Read(buffer, 0, buffer.Length);
            pstm.Write(buffer, n, pcbWritten);
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt64(pcbRead, n);
        }

        public void Commit(int grfCommitFlags) { }

        public void Revert() { }

        public void LockRegion(long libOffset, long cb, int dwLockType) { }

        public void UnlockRegion(long libOffset, long cb, int dwLockType) { }

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new STATSTG { cbSize = m_Stream.Length, type = 2 };
        }

        public void Clone(out IStream ppstm)
        {
            // IStream defines a clone as sharing the original's bytes with only its own seek
            // pointer, but here the clone gets a copy, so later writes to either stream do not
            // show in the other.
            var copy = new PersistStream();
            m_Stream.WriteTo(copy.m_Stream);
            copy.Position = Position;
            ppstm = copy;
        }
    }
}

namespace Perception.Interfaces
{
    /// <summary>A component that saves itself into, and loads itself from, a stream.</summary>
    public interface IPersistStreamInit
    {
        void Load(IStream pStm);
        void Save(IStream pStm, bool fClearDirty);
    }
}
