/*
 * Serializable holder of a single directory path, marked so that BinaryFormatter can write it.
 */
using System;

namespace Entities.Commons
{
    [Serializable]
    public class BackupInfo
    {
        public string Dir { get; set; }
    }
}
