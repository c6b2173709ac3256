/*
 * Copies firmware files from the application's data folder onto a removable SD card that the
 * controller exposes to the PC. UpdatedFWtoSDcard is the entry point: it picks a removable drive,
 * asks the shared execution engine to mount the card, waits, calls DetectSDCard_CopyFilesToSDCard,
 * requests an unmount, and reports the outcome through the ref CheckStatus string and on the
 * console. The copy helper polls until the drive with the same Name becomes ready, then copies
 * BOOT.BIN, image.ub, start.sh and the files of each top-level subfolder, overwriting existing
 * files. Exceptions are caught and logged through the host debug logger, and they turn into a
 * false result rather than propagating.
 */
using AppFrameWork;
using Brivatra.AppController;
using Brivatra.Core.APIController;
using Brivatra.Helper;
using BeltaRex;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace SideBandApp.Data
{
    public class FirmwareUpdateManager
    {
        /// <summary>
        /// Returns true only when the copy helper reported success. The early return when no
        /// removable drive is found skips both the mount request and the final status block below.
        /// </summary>
        public bool UpdatedFWtoSDcard(ref string CheckStatus)
        {
            bool result = false;
            try
            {
                DriveInfo[] dis = DriveInfo.GetDrives();
                // The candidate is the first removable drive that reports IsReady as false at this
                // point. Its Name is what the helper later waits on.
                DriveInfo driveInfo_Rem = dis.FirstOrDefault(x => x.DriveType == DriveType.Removable && !x.IsReady);
                if (driveInfo_Rem == null)
                {
                    CheckStatus = "Unable to access the NOVA-S03 Controller. Please ensure that the USB cable for firmware update is connected and power cycle the NOVA-S03 controller and retry.";
                    Console.WriteLine("Unable to access the NOVA-S03 Controller. Please ensure that the USB cable for firmware update is connected and power cycle the NOVA-S03 controller and retry.");
                    return false;
                }
                // The mount is requested before any copying, and the polling loop in the helper
                // starts only after the following 5 s pause.
                AppController.objEthExecEngine.AccessSDCard(SDCard.Mount);
                CommonHelper.Sleep(5000);
                
                result = DetectSDCard_CopyFilesToSDCard(driveInfo_Rem);
                // The unmount is requested right after the copy attempt, whether or not it
                // succeeded. An exception thrown before this line skips it, and because result
                // then stays false the second unmount below is not reached either.
                AppController.objEthExecEngine.AccessSDCard(SDCard.UnMount);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, ex.ToString(), DebLogIdentifierHost.None);
                CheckStatus = "Firmware update failed. Please update the firmware manually.\n" + PD_Helper.ManualFWUpdateDesc;
                Console.WriteLine("Firmware update failed. Please update the firmware manually.\n" + PD_Helper.ManualFWUpdateDesc);
            }

            // On success a second unmount request and another 5 s wait happen before the success
            // text is set.
            if (result)
            {
                AppController.objEthExecEngine.AccessSDCard(SDCard.UnMount);
                CommonHelper.Sleep(5000);
                CheckStatus = "Firmware updated successfully. Please Power cycle the board and wait for the controller  to reboot";
                Console.WriteLine("Firmware updated successfully. Please Power cycle the board and wait for the controller  to reboot");
            }
            else
            {
                CheckStatus = "Firmware is not updated Properly. Please Restart the board and try to update the Firmware";
                Console.WriteLine("Firmware is not updated Properly. Please Restart the board and try to update the Firmware");
            }

            return result;
        }

        /// <summary>
        /// Returns true only after the matching drive became ready and every copy finished without
        /// throwing. A drive that never becomes ready or any exception yields false, and the
        /// not-ready case logs the drive table instead.
        /// </summary>
        private bool DetectSDCard_CopyFilesToSDCard(DriveInfo drivinfo_Rem)
        {
            #region variable Declaration  

            bool result = false;
            bool bIsDriveFound_Again = false;
            int index;

            #endregion

            try
            {
                #region Again Detect SD Card

                DriveInfo[] dis_Again = null;
                DriveInfo driveInfo_Rem_Again = null;
                // Polls up to 30 times for the drive to become ready. Each miss waits 800 ms, and
                // on indices 0, 5, 10, 15, 20 and 25 the mount request is repeated with a further
                // 200 ms wait, so the worst case is 30 × 800 + 6 × 200 = 25 200 ms.
                for (index = 0; index < 30; index++)
                {
                    dis_Again = DriveInfo.GetDrives();
                    // Matching by Name ties the result to the drive chosen by the caller; any
                    // other removable drive is ignored even if it is ready.
                    driveInfo_Rem_Again = dis_Again.FirstOrDefault(x => (x.DriveType == DriveType.Removable && x.Name == drivinfo_Rem.Name && x.IsReady));
                    if (driveInfo_Rem_Again != null)
                    {
                        bIsDriveFound_Again = true;
                        break;
                    }
                    CommonHelper.Sleep(800);
                    if (index % 5 == 0)
                    {
                        AppController.objEthExecEngine.AccessSDCard(SDCard.Mount);
                        CommonHelper.Sleep(200);
                    }
                }

                #endregion


                #region Copy Files to Drive

                if (bIsDriveFound_Again)
                {

                    bool newupdate = true;
                    if (newupdate)
                    {
                        // Paths are built by plain string concatenation, so AppDataFolder must end
                        // with a separator. A missing source file makes File.Copy throw, which is
                        // caught below and gives false.
                        string sourceFileName = FWAppObj.FWHost.AppDataFolder + "Firmware_Files\\BOOT.BIN";
                        // DriveInfo.Name includes the trailing backslash (for example "X:\"), so
                        // each file lands in the card's root folder.
                        string destFileName = driveInfo_Rem_Again.Name + "BOOT.BIN";

                        File.Copy(sourceFileName, destFileName, true);
                        Thread.Sleep(200);
                        sourceFileName = FWAppObj.FWHost.AppDataFolder + "Firmware_Files\\image.ub";
                        destFileName = driveInfo_Rem_Again.Name + "image.ub";

                        File.Copy(sourceFileName, destFileName, true);
                        Thread.Sleep(200);
                        sourceFileName = FWAppObj.FWHost.AppDataFolder + "Firmware_Files\\start.sh";
                        destFileName = driveInfo_Rem_Again.Name + "start.sh";

                        File.Copy(sourceFileName, destFileName, true);
                        Thread.Sleep(200);

                        // Only the immediate subdirectories of Firmware_Files are walked, and
                        // Directory.GetFiles below is not recursive, so files nested two levels
                        // deep are not copied.
                        var sourceFolders = Directory.GetDirectories(FWAppObj.FWHost.AppDataFolder + "Firmware_Files\\");
                        destFileName = driveInfo_Rem_Again.Name;
                        foreach (var sourceDir in sourceFolders)
                        {
                            var sourceFiles = Directory.GetFiles(sourceDir);
                            // The last segment after splitting on backslash is the folder's own
                            // name. For a source directory ending in \Firmware_Files\cfg, the card
                            // gets X:\cfg.
                            var sourceFolderList = sourceDir.Split('\\');
                            if (!Directory.Exists(destFileName + sourceFolderList[sourceFolderList.Length - 1]))
                            {
                                Directory.CreateDirectory(destFileName + sourceFolderList[sourceFolderList.Length - 1]);
                            }
                            foreach (var file in sourceFiles)
                            {
                                var fileList = file.Split('\\');
                                // Each file keeps its own name (its last backslash segment) under
                                // the matching folder on the card, and overwrite true replaces any
                                // existing copy.
                                File.Copy(file, destFileName + sourceFolderList[sourceFolderList.Length - 1] + "\\" + fileList[fileList.Length - 1], true);
                                Thread.Sleep(100);
                            }
                        }
                        // This is reached only if no copy threw; no check of the copied file
                        // contents is made.
                        result = true;
                    }
                    else
                    {
                        string sourcePath = FWAppObj.FWHost.AppDataFolder + "Firmware_Files\\";
                        string targetPath = driveInfo_Rem_Again.Name + "\\";

                        bool availableBOOTbin = false, availableImageub = false, availablestarsh = false;
                        var availableFiles = Directory.GetFiles(sourcePath);
                        foreach (var item in availableFiles)
                        {
                            if (item.Contains("BOOT.BIN"))
                                availableBOOTbin = true;
                            else if (item.Contains("image.ub"))
                                availableImageub = true;
                            else if (item.Contains("start.sh"))
                                availablestarsh = true;
                        }
                        if (availableBOOTbin && availableImageub && availablestarsh)
                        {
                            CopyFilesRecursively(sourcePath, targetPath);

                            sourcePath += "FW_FPGA_Version.txt";
                            targetPath += "FW_FPGA_Version.txt";

                            var sourceFile = File.ReadAllText(sourcePath);
                            var targetFile = File.ReadAllText(targetPath);

                            if (sourceFile == targetFile)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }

                }
                else
                {
                    // When the drive never became ready, each drive from the last poll is logged
                    // with its name, type and readiness, and result stays false.
                    for (int i = 0; i < dis_Again.Length; i++)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, (dis_Again[i].Name + " " + dis_Again[i].DriveType.ToString() + " " + dis_Again[i].IsReady.ToString()), DebLogIdentifierHost.None);

                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                result = false;
                // The method name is prefixed so the exception log entry shows which step failed.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Exception, "DetectSDCard_CopyFilesToSDCard()=>" + ex?.ToString(), DebLogIdentifierHost.None);
            }
            return result;
        }
        static void CopyFilesRecursively(string sourcePath, string targetPath)
        {
            //Now Create all of the directories
            foreach (string dirPath in Directory.GetDirectories(sourcePath, "*",
                SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(dirPath.Replace(sourcePath, targetPath));
            }

            //Copy all the files & Replaces any files with the same name
            foreach (string newPath in Directory.GetFiles(sourcePath, "*.*",
                SearchOption.AllDirectories))
            {
                File.Copy(newPath, newPath.Replace(sourcePath, targetPath), true);
            }
        }
    }

}
