/*
 * Defines two event argument classes that each carry one transfer object, an XferDownload or an
 * AssetUpload, set once in the constructor and exposed through a read-only property.
 */
using System;
using log4net;

namespace OpenMetaverse
{
    public class XferReceivedEventArgs : EventArgs
    {
        private readonly XferDownload m_Xfer;
        public XferDownload Xfer {
            get { return m_Xfer; }
        }

        public XferReceivedEventArgs(XferDownload xfer)
        {
            m_Xfer = xfer;
        }
    }

    public class AssetUploadEventArgs : EventArgs
    {
        private readonly AssetUpload m_Upload;
        public AssetUpload Upload { get { return m_Upload; } }

        public AssetUploadEventArgs(AssetUpload upload)
        {
            m_Upload = upload;
        }
    }
}
