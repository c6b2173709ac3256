// Browser functions the app calls through IJSRuntime.
window.resizeListener = function (dotnetHelper) {
    const send = () => dotnetHelper.invokeMethodAsync('SetBrowserDimensions', window.innerWidth, window.innerHeight);
    window.addEventListener('resize', send);
    send();
    return "";
};

window.getTableRowHeight = function () {
    const row = document.querySelector('.analyzerDataPackets tbody tr');
    return row ? Math.round(row.getBoundingClientRect().height) : 20;
};

window.ScrollIntoViewMode = function (id) {
    const el = document.getElementById(id);
    if (el) el.scrollIntoView({ block: 'nearest' });
};
