// Stand-in for the ReadWriteMemory library's ProcessMemory class (reading the memory of another process),
// with only the members the viewer calls (mainForm.Calculation.cs, remote update). On Linux it reads /proc/<pid>/mem,
// which needs the right to trace the other process (same user with ptrace allowed, or root).
using System;
using System.IO;

namespace ReadWriteMemory
{
    public class ProcessMemory
    {
        private readonly int m_pid;
        private FileStream m_mem;

        public ProcessMemory(int pid)
        {
            m_pid = pid;
        }

        private string procPath
        {
            get { return "/proc/" + m_pid.ToString(); }
        }

        /// <summary>true if a process with this id is running</summary>
        public bool CheckProcess()
        {
            return m_pid > 0 && Directory.Exists(procPath);
        }

        /// <summary>opens the memory of the process for reading</summary>
        public void StartProcess()
        {
            StopProcess();
            try
            {
                m_mem = new FileStream(procPath + "/mem", FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            }
            catch (Exception)
            {
                m_mem = null;
            }
        }

        /// <summary>reads size bytes at address of the process; null if they cannot be read</summary>
        public byte[] ReadMem(ulong address, int size)
        {
            if (m_mem == null || size < 0)
            {
                return null;
            }
            byte[] buffer = new byte[size];
            try
            {
                m_mem.Seek((long)address, SeekOrigin.Begin);
                int done = 0;
                while (done < size)
                {
                    int n = m_mem.Read(buffer, done, size - done);
                    if (n <= 0)
                    {
                        return null;
                    }
                    done += n;
                }
            }
            catch (Exception)
            {
                return null;
            }
            return buffer;
        }

        /// <summary>closes the memory of the process</summary>
        public void StopProcess()
        {
            if (m_mem != null)
            {
                m_mem.Dispose();
                m_mem = null;
            }
        }
    }
}
