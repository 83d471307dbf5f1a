// STAND-IN: the console's devices behind 0x1F801000 (interrupt controller, DMA, timers, CD drive,
// SPU, pad and memory-card port) are hardware that can't be had here. These registers answer just
// enough that the library routines touching them neither hang nor throw: every device is idle and
// ready, no pad or memory card is plugged in, and the drive acknowledges each command at once.
// GPU words go to the real ZalriVel.Runtime.Gpu, and DMA to the GPU and the ordering-table clear
// move real data.
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Stubs;

public sealed class StandInIo(IMemory memory) : IIoPorts, IInterruptRequests
{
    private readonly Dictionary<uint, uint> registers = new();
    private uint interruptStatus, interruptMask;
    private readonly uint[] dmaAddress = new uint[7], dmaBlock = new uint[7], dmaControl = new uint[7];
    private uint dmaPriority = 0x07654321, dmaInterrupt;
    private readonly uint[] timerCount = new uint[3];

    // CD drive: index register, the answers queued for the last command, the interrupt flags.
    private int cdIndex;
    private readonly Queue<byte> cdResponse = new();
    private byte cdFlags, cdEnable;
    private (byte Flag, byte[] Bytes)? cdSecond;

    /// <summary>Sets an interrupt's bit in I_STAT (0 vblank, 2 CD, 3 DMA …).</summary>
    public void Request(int irq) => interruptStatus |= 1u << irq;

    public uint Read(uint physical, int width)
    {
        uint offset = physical - 0x1F801000;
        switch (offset)
        {
            case 0x070: return interruptStatus;
            case 0x074: return interruptMask;
            case 0x810: return Runtime.Gpu?.ReadGpuRead() ?? 0;
            case 0x814: return Runtime.Gpu?.Status ?? 0x1C000000;
            case 0x0F0: return dmaPriority;
            case 0x0F4: return dmaInterrupt;
            case 0x040: return 0xFF;                 // pad/card port: nothing answers
            case 0x044: return 0x7;                  // TX ready and done, a byte waiting
        }
        if (offset is >= 0x080 and < 0x0F0)
        {
            int channel = (int)(offset - 0x080) >> 4;
            return ((offset & 0xF) >> 2) switch { 0 => dmaAddress[channel], 1 => dmaBlock[channel], _ => dmaControl[channel] };
        }
        if (offset is >= 0x100 and < 0x130 && (offset & 0xF) == 0)
            return timerCount[(offset - 0x100) >> 4] = (timerCount[(offset - 0x100) >> 4] + 1) & 0xFFFF;
        if (offset is >= 0x800 and < 0x804) return ReadCd(offset & 3);
        if (offset == 0xDAE)                         // SPUSTAT mirrors SPUCNT's mode bits, never busy
            return registers.GetValueOrDefault(0x1F801DAAu) & 0x3F;
        return registers.GetValueOrDefault(physical);
    }

    public void Write(uint physical, uint value, int width)
    {
        uint offset = physical - 0x1F801000;
        switch (offset)
        {
            case 0x070: interruptStatus &= value; return;       // writing 0 acknowledges
            case 0x074: interruptMask = value; return;
            case 0x810: Runtime.Gpu?.WriteGp0(value); return;
            case 0x814: Runtime.Gpu?.WriteGp1(value); return;
            case 0x0F0: dmaPriority = value; return;
            case 0x0F4: dmaInterrupt = (value & 0x00FFFFFF) | (dmaInterrupt & ~value & 0x7F000000); return;
        }
        if (offset is >= 0x080 and < 0x0F0)
        {
            int channel = (int)(offset - 0x080) >> 4;
            switch ((offset & 0xF) >> 2)
            {
                case 0: dmaAddress[channel] = value & 0xFFFFFF; break;
                case 1: dmaBlock[channel] = value; break;
                default: dmaControl[channel] = value; if ((value & 0x01000000) != 0) RunDma(channel); break;
            }
            return;
        }
        if (offset is >= 0x800 and < 0x804) { WriteCd(offset & 3, (byte)value); return; }
        registers[physical] = value;
    }

    // Every transfer finishes at once: the busy bits are cleared and the channel's done flag set.
    private void RunDma(int channel)
    {
        uint control = dmaControl[channel], address = dmaAddress[channel] | 0x80000000;
        var gpu = Runtime.Gpu;
        if (channel == 2 && gpu != null)
        {
            if ((control >> 9 & 3) == 2)
            {
                // Linked list: packets of (count << 24 | next) followed by count words.
                while (true)
                {
                    uint tag = memory.ReadU32(address);
                    for (uint i = 1; i <= tag >> 24; i++) gpu.WriteGp0(memory.ReadU32(address + i * 4));
                    if ((tag & 0xFFFFFF) == 0xFFFFFF || (tag & 0x800000) != 0) break;
                    address = (tag & 0xFFFFFF) | 0x80000000;
                }
            }
            else
            {
                uint words = (dmaBlock[channel] & 0xFFFF) * Math.Max(dmaBlock[channel] >> 16, 1);
                bool toRam = (control & 1) == 0;
                for (uint i = 0; i < words; i++, address += 4)
                    if (toRam) memory.WriteU32(address, gpu.ReadGpuRead());
                    else gpu.WriteGp0(memory.ReadU32(address));
            }
        }
        else if (channel == 6)
        {
            // Ordering-table clear: each entry links to the one before it, the first ends the list.
            uint count = dmaBlock[6] & 0xFFFF;
            if (count == 0) count = 0x10000;
            for (uint i = 0; i < count; i++, address -= 4)
                memory.WriteU32(address, i == count - 1 ? 0x00FFFFFFu : (address - 4) & 0xFFFFFF);
        }
        dmaControl[channel] &= ~0x11000000u;
        if ((dmaInterrupt & (1u << (16 + channel))) != 0) dmaInterrupt |= 1u << (24 + channel);
    }

    private uint ReadCd(uint register)
    {
        switch (register)
        {
            case 0:
                // Parameter FIFO empty and not full, response waiting if any, never busy.
                return (uint)(cdIndex | 0x18 | (cdResponse.Count > 0 ? 0x20 : 0));
            case 1: return cdResponse.Count > 0 ? cdResponse.Dequeue() : 0u;
            case 2: return 0;
            default: return (cdIndex & 1) == 0 ? cdEnable | 0xE0u : cdFlags | 0xE0u;
        }
    }

    private void WriteCd(uint register, byte value)
    {
        if (register == 0) { cdIndex = value & 3; return; }
        switch (cdIndex, register)
        {
            case (0, 1): Command(value); break;
            case (1, 2): cdEnable = (byte)(value & 0x1F); break;
            case (1, 3):
                // Acknowledging the first answer lets the second one (the command's completion) in.
                cdFlags &= (byte)~(value & 0x1F);
                if ((value & 0x40) != 0) cdResponse.Clear();
                if (cdFlags == 0 && cdSecond is { } second)
                {
                    cdSecond = null;
                    Answer(second.Flag, second.Bytes);
                }
                break;
        }
    }

    // The drive answers every command with its status (motor on, shell closed): INT3, and for the
    // commands that finish later, INT2.
    private void Command(byte command)
    {
        const byte stat = 0x02;
        cdResponse.Clear();
        Answer(3, [stat]);
        cdSecond = command switch
        {
            0x07 or 0x08 or 0x09 or 0x0A or 0x12 or 0x15 or 0x16 or 0x1A or 0x1E => (2, [stat]),
            _ => null,
        };
    }

    private void Answer(byte flag, byte[] bytes)
    {
        foreach (var b in bytes) cdResponse.Enqueue(b);
        cdFlags = flag;
        interruptStatus |= 1u << 2;
    }
}
