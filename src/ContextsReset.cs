public partial class Contexts {
    public void Reset() {
        // Reads allContexts only once, because each read builds a new array.
        Entitas.IContext[] allContexts = this.allContexts;
        for (int i = 0; i < allContexts.Length; i++) {
            allContexts[i].Reset();
        }
    }
}
