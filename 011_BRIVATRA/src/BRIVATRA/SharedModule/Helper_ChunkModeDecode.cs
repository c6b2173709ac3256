/*
 * Reassembles PDO payload bytes from chunked extended messages. Request and response chunks
 * accumulate in two static dictionaries keyed by chunk number and shared by all instances. Each
 * call stores the new chunk, appends the bytes of every stored chunk for that direction to the
 * caller's list, and writes the dictionary back.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;

namespace SelvaDex
{
    public class Helper_ChunkModeDecode
    {
        static Dictionary<string, List<byte>> Request_Dic = new Dictionary<string, List<byte>>();
        static Dictionary<string, List<byte>> Response_Dic = new Dictionary<string, List<byte>>();
        public Helper_ChunkModeDecode()
        {

        }
        public List<byte> GetExtendedChunk_Unchunk_PDOList(PDOData pdoExdHdr, bool isChunked, List<byte> pdolst, List<byte> PDOList)
        {
            try
            {
                Dictionary<string, List<byte>> Chunk_Dic = new Dictionary<string, List<byte>>();

                // A header with no Request_Chunk element yields the placeholder element with an
                // empty Desc, so it is treated as a request.
                if (pdoExdHdr.GetPDOElement(PDOEnum.Request_Chunk, "").Desc == Request_chk.Response_Chunk.ToString())
                    Chunk_Dic = Response_Dic;
                else
                    Chunk_Dic = Request_Dic;

                if (isChunked)
                {
                    PDOElement pdo1 = pdoExdHdr.GetPDOElement(PDOEnum.Chunk_Number, "");
                    string key = pdo1.DecValue.ToString();
                    // A repeated chunk number starts a new dictionary holding only this chunk,
                    // dropping the earlier ones. A missing Chunk_Number element gives the key "-1"
                    // from the placeholder's DecValue.
                    if (Chunk_Dic.ContainsKey(key))
                    {
                        Chunk_Dic = new Dictionary<string, List<byte>>();
                    }
                    Chunk_Dic.Add(key, pdolst);
                }
                else
                {
                    // An unchunked message replaces the stored set with this payload alone, under
                    // key "0".
                    Chunk_Dic = new Dictionary<string, List<byte>>();
                    Chunk_Dic.Add("0", pdolst);
                }
                if (Chunk_Dic.Count >= 0)
                {

                    // PDOList is appended to, not cleared, so any bytes already in it stay in
                    // front.
                    foreach (KeyValuePair<string, List<byte>> pdo in Chunk_Dic)
                    {
                        for (int j = 0; j < pdo.Value.Count; j++)
                        {
                            PDOList.Add(pdo.Value[j]);
                        }
                    }
                }
                else
                    PDOList = pdolst;

                if (pdoExdHdr.GetPDOElement(PDOEnum.Request_Chunk, "").Desc == Request_chk.Response_Chunk.ToString())
                    Response_Dic = Chunk_Dic;
                else
                    Request_Dic = Chunk_Dic;
            }
            catch (Exception err)
            {
                // Any failure is logged, and the list is returned as built so far.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "GetExtendedChunk_Unchunk_PDOList --> " + err.ToString());
            }
            return PDOList;
        }
    }
}
