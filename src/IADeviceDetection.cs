namespace ZALRARIA
{
    /// <summary>
    /// Raised when a detection has found a device or has finished.
    /// </summary>
    /// <param name="completed">True when devices were detected</param>
    public delegate void IADeviceDetectionCompleted(bool completed);

    /// <summary>
    /// Raised while a detection runs.
    /// </summary>
    /// <param name="percentage">Progress of the detection in percent</param>
    public delegate void IADeviceDetectionProgress(int percentage);
}
