/// <summary>
/// Gets and sets a filter wheel's names, slot, bidirectional flag and offsets.
/// </summary>
internal interface IInternalFilterWheel
{
    string[] getName();
    void setName(string[] name);
    int getSlot();
    void setSlot(int slot);
    bool getBidir();
    void setBidir(bool dir);
    int[] getOffset();
    void setOffset(int[] offset);
}
